/*
 * Five layer names, Base through Effect, numbered in declaration order.
 */
namespace RalvaNex.Enums
{
    public enum Layers
    {
        Base,
        BaseEffect,
        Prop,
        Creature,
        Effect
    }
}
