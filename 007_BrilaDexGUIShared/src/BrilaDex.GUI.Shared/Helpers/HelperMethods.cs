using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class HelperMethods
    {
        /// <summary>
        /// Shows a message box; true when the user answers OK, Yes or Continue.
        /// </summary>
        public static bool ShowMessageWindow(string message, string caption, MessageButtons buttons, MessageBoxImage image,
            CancellationToken cancel = default(CancellationToken), CancellationToken close = default(CancellationToken))
        {
            var button = buttons == MessageButtons.ContinueQuit ? MessageBoxButton.OKCancel : (MessageBoxButton)buttons;
            var result = MessageBox.Show(message, caption, button, image);
            return result == MessageBoxResult.OK || result == MessageBoxResult.Yes;
        }

        public static T GetEnumValue<T>(int value)
        {
            return (T)Enum.ToObject(typeof(T), value);
        }

        public static bool IsCriticalException(Exception exception)
        {
            return PMExceptionHandler.IsCritical(exception);
        }

        /// <summary>
        /// The neutral culture of a culture ("en" for "en-US").
        /// </summary>
        public static CultureInfo GetGenericCulture(CultureInfo culture)
        {
            return culture.IsNeutralCulture || culture.Parent == CultureInfo.InvariantCulture ? culture : culture.Parent;
        }

        public static CultureInfo GetGenericCulture(string culture)
        {
            return GetGenericCulture(new CultureInfo(culture));
        }

        public static string CultureToTwoLetterString(CultureInfo culture)
        {
            return culture.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// The DPI scale of the screen the visual is shown on.
        /// </summary>
        public static Transform GetDPIScale(Visual visual)
        {
            var source = PresentationSource.FromVisual(visual);
            var matrix = source?.CompositionTarget?.TransformToDevice ?? Matrix.Identity;
            return new ScaleTransform(matrix.M11, matrix.M22);
        }
    }
}

namespace BrilaDex.GUI.Shared.Helpers
{
    using System.Windows.Media;

    public static partial class HelperMethods
    {
        /// <summary>
        /// The nearest visual ancestor of the given type; null when there is none.
        /// </summary>
        public static T FindVisualParent<T>(System.Windows.DependencyObject child) where T : System.Windows.DependencyObject
        {
            var parent = child == null ? null : VisualTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }
    }
}
