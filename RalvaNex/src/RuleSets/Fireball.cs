/*
 * Declares an empty class whose constructor does nothing and which holds no state.
 */
using RalvaNex.Helpers;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures.Items;

namespace RalvaNex.RuleSets
{
  public class Fireball
  {
    public Fireball()
    {
    }
  }
}
