namespace BrilaDex.GUI.Shared.Helpers
{
    /// <summary>
    /// Closes a child window when the user clicks outside it, except on its dead zone (the element that opened it):
    /// the name AxisControlViewModel gives CloseWindowWhenClickOutsideRenderingBehavior.
    /// </summary>
    public class CloseWindowWhenClickOutsideBehavior : CloseWindowWhenClickOutsideRenderingBehavior
    {
    }
}
