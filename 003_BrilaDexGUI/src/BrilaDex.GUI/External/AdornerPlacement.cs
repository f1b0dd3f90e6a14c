/*
 * Two adorner positions; Inside is zero and so the default.
 */
namespace BrilaDex.GUI.External
{
    public enum AdornerPlacement
    {
        Inside,
        Outside,
    }
}
