/*
 * Multi-binding converter that turns the ShortcutGroup in the first value into a display string.
 * It looks the group up in the dictionary passed as the second value and falls back to the enum's
 * own text when the group is not found.
 */
using BrilaDex.GUI.Enumerations;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace BrilaDex.GUI.Helpers
{
    public class ShortcutGroupNameConverter : IMultiValueConverter
    {
        #region Public Methods

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var valid = string.Empty;

            // Too few values, a first value that is not a ShortcutGroup, or a second value that is
            // not the name dictionary all give an empty string.
            if(values.Length < 2)
            {
                return string.Empty;
            }

            if(!(values[0] is ShortcutGroup))
            {
                return valid;
            }

            var source = (ShortcutGroup)values[0];

            if(!(values[1] is Dictionary<ShortcutGroup, string>))
            {
                return valid;
            }

            valid = string.Empty;

            // TryGetValue overwrites valid. A group that is missing from the dictionary falls
            // through to ToString.
            if(((Dictionary<ShortcutGroup, string>)values[1]).TryGetValue(source, out valid))
            {
                return valid;
            }

            return source.ToString();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Display names cannot be converted back.
            throw new NotSupportedException();
        }

        #endregion Public Methods
    }
}
