using BrilaDex.GUI.Shared.Enumerations;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BrilaDex.GUI.Helpers
{
    /// <summary>
    /// Class ModuleTypeToVisibilityConverter.
    /// </summary>
    [ValueConversion(typeof(Visibility), typeof(Visibility))]
    public sealed class ModuleTypeToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = false;

            // If either argument is not a ModuleType, including null, the result is Collapsed.
            if (value is BrilaDex.GUI.Shared.Enumerations.ModuleType && parameter is BrilaDex.GUI.Shared.Enumerations.ModuleType)
            {
                BrilaDex.GUI.Shared.Enumerations.ModuleType value2 = (BrilaDex.GUI.Shared.Enumerations.ModuleType)value;
                BrilaDex.GUI.Shared.Enumerations.ModuleType parameter2 = (BrilaDex.GUI.Shared.Enumerations.ModuleType)parameter;
                // The parameter is a set of flags. The element is Visible when every bit of value
                // is set in parameter. With parameter A|B, value A gives Visible and value C gives
                // Collapsed. A zero value always gives Visible.
                flag = parameter2.HasFlag(value2);
            }

            return (flag ? Visibility.Visible : Visibility.Collapsed);
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object result;
            if (value is Visibility)
            {
                // This returns a bool, not a ModuleType. Visible gives true, and any other value
                // gives false.
                result = (Visibility)value == Visibility.Visible;
            }
            else
            {
                result = false;
            }

            return result;
        }
    }
}
