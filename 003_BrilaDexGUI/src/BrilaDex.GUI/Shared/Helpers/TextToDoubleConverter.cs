/*
 * A WPF binding converter that shows a double with a digit count taken from the binding parameter,
 * and turns text back into a double.
 */
using System;
using System.Windows.Data;
using BrilaDex.GUI.Shared.Constants;

namespace BrilaDex.GUI.Shared.Helpers
{
	internal class TextToDoubleConverter : IValueConverter
	{
		public object Convert(object value, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
			double mainNumber;

            int roundToNumber;

			if (value == null)
            {
                return value;
            }

			// Without a parameter the raw value is returned, with no formatting.
			if (parameter == null)
            {
                return value;
            }

			if (!int.TryParse(parameter.ToString(), out roundToNumber))
			{
				roundToNumber = SharedConstants.RoundToNumber;
			}

			// Only a boxed double passes this unboxing cast; an int, for example, throws.
			mainNumber = (double)value;

			// The parameter "2" appends 2 to the looked-up format prefix; the current thread
			// culture is used, not the culture argument.
			return mainNumber.ToString(GetString(26070) + roundToNumber);
        }

        public object ConvertBack(object value, Type type, object parameter, System.Globalization.CultureInfo culture)
        {
            return HelperMethods.GetDouble((string)(value), double.NaN);
        }

        private static string GetString(int c)
        {
            return MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(c);
        }
    }
}
