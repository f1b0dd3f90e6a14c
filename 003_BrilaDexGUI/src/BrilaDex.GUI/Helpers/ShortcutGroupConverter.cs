/*
 * Multi-binding converter that returns true when the group in the first value is among the
 * expanded flags in the second, and false otherwise.
 */
using BrilaDex.GUI.Enumerations;
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrilaDex.GUI.Helpers
{
    public class ExpandedShortcutGroupConverter : IMultiValueConverter
    {
        #region Private Fields

        private ShortcutGroup _expandedshortcutgroups;

        #endregion Private Fields

        #region Public Methods

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var valid = false;

            // Fewer than two values, or either value not being a ShortcutGroup (for example an
            // unset binding value), yields false rather than an exception.
            if(values.Length < 2)
            {
                return valid;
            }

            if(!(values[0] is ShortcutGroup) || !(values[1] is ShortcutGroup))
            {
                return valid;
            }

            var shortcutgroup = (ShortcutGroup)values[0];

            _expandedshortcutgroups = (ShortcutGroup)values[1];

            // Bit test. With expanded flags 1|4, group 4 gives true and group 2 gives false. A
            // group of 0 always passes HasFlag.
            if(_expandedshortcutgroups.HasFlag(shortcutgroup))
            {
                valid = true;
            }

            return valid;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion Public Methods
    }
}
