/*
 * Declares an empty class whose constructor does nothing and which holds no state.
 */
using SelvoDex;
using RalvaNex.Enums;

namespace RalvaNex.Helpers
{
  public class HighScore
  {
    public HighScore()
    {
    }
  }
}
