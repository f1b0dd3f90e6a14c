/*
 * Strategy values run from None (0) to Unknown (4).
 */
namespace BrilaDex.GUI.Enumerations
{
    public enum PrepMoveStrategy
    {
        None = 0,
        Sequential = 1,
        StraightFeed = 2,
        TraverseZFeed = 3,
        Unknown = 4
    }
}
