/*
 * A WPF value converter that returns true when a bound double is strictly greater than a double
 * parameter multiplied by the vertical DPI scale of the ClientVisualState held in
 * SimpleIoc.Default; the scale is read again on each call.
 */
using BrilaDex.GUI.ViewModels;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.GUI.Helpers
{
    internal class GreaterThanScaledValueConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value or parameter that is not a boxed double counts as 0.0. With no parameter,
            // any positive value therefore gives true.
            bool result = false;
            double num = 0.0;
            if (value is double)
            {
                num = (double)value;
            }
            double num2 = 0.0;
            if (parameter is double)
            {
                num2 = (double)parameter;
            }
            // Example: value 150, parameter 100, DpiScaleY 1.25 gives 150 > 125, so true. Equality
            // gives false.
            if (num > num2 * SimpleIoc.Default.GetInstance<ClientVisualState>().DpiScaleY)
            {
                result = true;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is a one-way converter; the boxed 0 ignores the input.
            return 0;
        }
    }
}
