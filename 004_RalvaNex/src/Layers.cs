/*
 * Five layers whose underlying values run 0 (Base) to 4 (Effect), in declaration order.
 */
namespace RalvaNex
{
    public enum Layers { Base, BaseEffect, Prop, Creature, Effect };
}
