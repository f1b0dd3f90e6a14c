using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// The value of the element's attribute, or an empty string when it has none.
        /// </summary>
        public static string AttributeValueOrEmpty(this XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? string.Empty : attribute.Value;
        }
    }

    public static partial class HelperMethods
    {
        public static bool StringToBoolean(string value)
        {
            return value.ToBoolean();
        }

        /// <summary>
        /// The name, or the name followed by the lowest number " (n)" that none of the names holds.
        /// </summary>
        public static string GenerateUniqueName(string name, IEnumerable<string> names, StringComparison comparison)
        {
            List<string> taken = (names ?? Enumerable.Empty<string>()).ToList();
            string unique = name;
            for (int i = 1; taken.Any(n => string.Equals(n, unique, comparison)); i++)
                unique = string.Format("{0} ({1})", name, i);
            return unique;
        }
    }
}
