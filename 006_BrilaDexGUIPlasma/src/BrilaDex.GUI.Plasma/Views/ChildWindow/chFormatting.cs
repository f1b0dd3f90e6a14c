using System.Windows;
using System.Windows.Input;

namespace BrilaDex.GUI.Plasma.Views.ChildWindow
{
    /// <summary>
    /// Behaviour of the library's child windows.
    /// </summary>
    internal static class chFormatting
    {
        internal static class DragHelper
        {
            /// <summary>
            /// Moves the window the mouse is pressed on (chPresetApplyForEachWindow has no title bar to drag).
            /// </summary>
            internal static readonly MouseButtonEventHandler dragMoveHandler = (sender, e) => ((Window)sender).DragMove();
        }
    }
}
