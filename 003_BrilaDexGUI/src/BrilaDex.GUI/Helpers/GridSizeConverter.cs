/*
 * Value converters for WPF layout bindings. One turns a bound number times a double parameter into
 * a grid length. The other splits a tab control's width among its tabs plus two spare slots.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;

namespace BrilaDex.GUI.Helpers
{
    public class GridSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double param = 0, val = 0;
            // With no parameter, both factors stay 0, so the result is a zero-size GridLength.
            if (parameter != null)
            {
                val = System.Convert.ToDouble(value);
                // The parameter must be a boxed double, because the unboxing cast accepts nothing
                // else.
                param = (double)parameter;
            }
            return new GridLength(val * param);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((GridLength)value).Value;
        }
    }
    public class TabSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TabControl tab = value as TabControl;
            // For example, 600 wide with 4 tabs gives 600 / 6 = 100.
            double val = tab.ActualWidth / (tab.Items.Count + 2);
            // One unit is taken off each share, so 100 becomes 99, and any share of 1 or less
            // gives 0.
            return (val > 1) ? val - 1 : 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
