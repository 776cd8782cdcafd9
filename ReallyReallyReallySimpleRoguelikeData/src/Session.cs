/*
 * Declares an internal session class that has no members or behavior.
 */
namespace ReallyReallyReallySimpleRoguelikeData
{
    class Session
    {
    }
}
