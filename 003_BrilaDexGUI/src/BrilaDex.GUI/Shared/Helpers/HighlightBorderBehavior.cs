using System.Windows;

namespace BrilaDex.GUI.Shared.Helpers
{
    /// <summary>
    /// Marks a text or password box whose border is highlighted while it is being edited; the box's style shows the mark.
    /// The main window clears it when the user clicks elsewhere.
    /// </summary>
    public static class HighlightBorderBehavior
    {
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached("IsFocused", typeof(bool), typeof(HighlightBorderBehavior), new PropertyMetadata(false));

        public static bool GetIsFocused(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }
    }
}
