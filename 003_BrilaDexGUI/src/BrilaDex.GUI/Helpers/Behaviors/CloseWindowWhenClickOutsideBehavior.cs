using System.Windows;

namespace BrilaDex.GUI.Shared.Helpers
{
    /// <summary>
    /// Closes a child window when the user clicks outside it, except on its dead zone (the element that opened it):
    /// the name AxisControlViewModel gives CloseWindowWhenClickOutsideRenderingBehavior.
    /// </summary>
    public class CloseWindowWhenClickOutsideBehavior : CloseWindowWhenClickOutsideRenderingBehavior
    {
    }

    /// <summary>
    /// The element a child window's behaviours follow, under the name the main window's view model sets it.
    /// </summary>
    public static class WindowBehaviorTargets
    {
        extension(AutoRepositionWindowBehavior behavior)
        {
            public FrameworkElement Target
            {
                get => behavior.TargetElement;
                set => behavior.TargetElement = value;
            }
        }

        extension(CloseWindowWhenClickOutsideRenderingBehavior behavior)
        {
            public FrameworkElement Target
            {
                get => behavior.TargetElement;
                set => behavior.TargetElement = value;
            }
        }
    }
}
