using System;
using System.Globalization;
using System.Windows.Data;

namespace BrilaDex.GUI.Helpers
{
    /// <summary>
    /// Checks the radio button whose parameter names the enum value bound (the preparation move strategy of the
    /// settings), and sets that value when the button is checked.
    /// </summary>
    public class EnumToBooleanConverter : IValueConverter
    {
        #region Public Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && parameter != null && value.ToString().Equals(parameter.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool && (bool)value) ? Enum.Parse(targetType, parameter.ToString()) : Binding.DoNothing;
        }

        #endregion Public Methods
    }
}
