using System;
using System.Collections.Generic;
using System.Linq;

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class HelperMethods
    {
        /// <summary>
        /// "True"/"False" (any case) as written by bool.ToString(); anything else is false.
        /// </summary>
        public static bool StringToBoolean(string value)
        {
            return value.ToBoolean(false);
        }

        /// <summary>
        /// The name followed by the first number " (n)" that makes it differ from every name given.
        /// </summary>
        public static string GenerateUniqueName(string name, IEnumerable<string> names, StringComparison comparison)
        {
            var taken = (names ?? Enumerable.Empty<string>()).ToList();
            var result = name;
            for (var i = 1; taken.Any(n => string.Equals(n, result, comparison)); i++)
                result = string.Format("{0} ({1})", name, i);
            return result;
        }
    }
}
