/*
 * Three step directions, with Unknown last as underlying value two.
 */
namespace RalvaNex
{
    public enum StepDirection { Up, Down, Unknown };
}
