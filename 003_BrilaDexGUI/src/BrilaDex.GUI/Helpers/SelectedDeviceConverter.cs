/*
 * A WPF value converter that gives true only for a DeviceInfo whose ServerIpAddress is non-empty.
 * Null, other types and devices with no address give false.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.Helpers
{
    internal class SelectedDeviceConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool result = false;
            if (value is DeviceInfo)
            {
                if (!string.IsNullOrEmpty((value as DeviceInfo).ServerIpAddress))
                {
                    result = true;
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is a one-way converter; the null return ignores the input.
            return null;
        }
    }
}
