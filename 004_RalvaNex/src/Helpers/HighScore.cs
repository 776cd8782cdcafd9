/*
 * An empty class that holds no data and has only a parameterless constructor.
 */
namespace RalvaNex.Helpers
{
    public class HighScore
    {
        public HighScore() { }
    }
}
