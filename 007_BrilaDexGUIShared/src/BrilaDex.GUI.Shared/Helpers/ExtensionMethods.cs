using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Media;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class ExtensionMethods
    {
        public static void Raise(this PropertyChangedEventHandler handler, object sender, [CallerMemberName] string propertyName = null)
        {
            handler?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
        }

        public static void Raise(this EventHandler handler, object sender)
        {
            handler?.Invoke(sender, EventArgs.Empty);
        }

        public static void Raise<T>(this EventHandler<T> handler, object sender, T args)
        {
            handler?.Invoke(sender, args);
        }

        /// <summary>
        /// An exception the program must not swallow.
        /// </summary>
        public static bool IsFatal(this Exception exception)
        {
            return PMExceptionHandler.IsCritical(exception);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool ToBoolean(this string value, bool defaultValue = false)
        {
            return bool.TryParse(value, out var result) ? result : defaultValue;
        }

        public static int GetInt32(this string value, int defaultValue)
        {
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : defaultValue;
        }

        public static double GetDouble(this string value, double defaultValue)
        {
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : defaultValue;
        }

        /// <summary>
        /// Parses "#AARRGGBB"/"#RRGGBB" (as Color.ToString() writes it); null when the text is no colour.
        /// </summary>
        public static Color? ToColor(this string value)
        {
            try
            {
                return (Color)ColorConverter.ConvertFromString(value);
            }
            catch (Exception e) when (e is FormatException || e is NotSupportedException || e is NullReferenceException)
            {
                return null;
            }
        }

        public static bool IsValidEmailAddressString(this string value)
        {
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// The name of the property the expression reads (obj.GetPropertyName(o => o.Prop) is "Prop").
        /// </summary>
        public static string GetPropertyName<T, TProperty>(this T obj, System.Linq.Expressions.Expression<Func<T, TProperty>> property)
        {
            return ((System.Linq.Expressions.MemberExpression)property.Body).Member.Name;
        }
    }
}

namespace BrilaDex.GUI.Shared.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    public static partial class ExtensionMethods
    {
        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            return !items.Any();
        }
    }
}
