/*
 * A WPF value converter that blanks a string when it matches any entry of a '|'-separated
 * parameter list, ignoring case, and otherwise passes the string through.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace BrilaDex.GUI.Helpers
{
    internal class ParameterizedStringToEmptyStringConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string str = value as string;
            string param = parameter as string;
            // A non-string value, such as an int, gives null here, so the original object comes
            // back unchanged, as it does when no parameter is given.
            if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(param))
            {
                return value;
            }
            // Example: value "n/a" with parameter "None|N/A" matches the second entry and gives an
            // empty string. Empty entries such as those from "A||B" never match, because the value
            // is non-empty here.
            string[] strArray = param.Split(new char[] { '|' });
            for (int index = 0; index < strArray.Length; index++)
            {
                if (str.Equals(strArray[index], StringComparison.OrdinalIgnoreCase))
                {
                    return string.Empty;
                }
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is a one-way converter.
            return null;
        }
    }
}
