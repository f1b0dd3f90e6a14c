using System;
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.Plugins.Pendant.Helpers
{
    /// <summary>
    /// The plug-in's copy of the host's focus properties (BrilaDex.GUI.Helpers.AttachedProperties lives in the GUI's exe).
    /// </summary>
    public static class AttachedProperties
    {
        /// <summary>
        /// Element to focus when the window is shown or Escape is pressed in it.
        /// </summary>
        public static DependencyProperty DefaultFocusedElementProperty =
            DependencyProperty.RegisterAttached("DefaultFocusedElement", typeof(UIElement), typeof(AttachedProperties),
                new FrameworkPropertyMetadata(null, ContentControlOnly));

        public static UIElement GetDefaultFocusedElement(DependencyObject obj)
        {
            return (UIElement)obj.GetValue(DefaultFocusedElementProperty);
        }

        public static void SetDefaultFocusedElement(DependencyObject obj, object value)
        {
            obj.SetValue(DefaultFocusedElementProperty, value);
        }

        /// <summary>
        /// Element to focus when Enter is pressed in a text box of the content control.
        /// </summary>
        public static DependencyProperty FocusedElementOnEnterProperty =
            DependencyProperty.RegisterAttached("FocusedElementOnEnter", typeof(UIElement), typeof(AttachedProperties),
                new FrameworkPropertyMetadata(null, ContentControlOnly));

        public static UIElement GetFocusedElementOnEnter(DependencyObject obj)
        {
            return (UIElement)obj.GetValue(FocusedElementOnEnterProperty);
        }

        public static void SetFocusedElementOnEnter(DependencyObject obj, object value)
        {
            obj.SetValue(FocusedElementOnEnterProperty, value);
        }

        private static void ContentControlOnly(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (!(obj is ContentControl))
                throw new InvalidOperationException(e.Property.Name + " is only allowed on ContentControl.");
        }
    }
}
