/*
 * Two-way converter between a UserControlVisibility flags value and a bool that tells whether the
 * flag given as ConverterParameter is set.
 */
using BrilaDex.GUI.Enumerations;
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrilaDex.GUI.Helpers
{
    public class UserControlVisibilityConverter : IValueConverter
    {
        #region Private Fields

        private UserControlVisibility _viewsetting;

        #endregion Private Fields

        #region Public Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a UserControlVisibility, or the cast throws.
            var controlvisibility = (UserControlVisibility)parameter;

            // Stored so that ConvertBack can work from the last value converted on this instance.
            _viewsetting = (UserControlVisibility)value;

            return _viewsetting.HasFlag(controlvisibility);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // XOR flips the flag and ignores the incoming bool. For example, stored 0b101 with
            // parameter 0b100 becomes 0b001.
            _viewsetting ^= (UserControlVisibility)parameter;

            return _viewsetting;
        }

        #endregion Public Methods
    }
}
