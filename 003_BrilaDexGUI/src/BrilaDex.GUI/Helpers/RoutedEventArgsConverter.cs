/*
 * An MVVM Light event-args converter that passes the command the parameter when one is set, and
 * otherwise the raw event args.
 */
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight.Command;

namespace BrilaDex.GUI.Helpers
{
    public class RoutedEventArgsConverter : IEventArgsConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, object parameter)
        {
            if (parameter != null)
                return parameter;
            return value;
        }
    }
}
