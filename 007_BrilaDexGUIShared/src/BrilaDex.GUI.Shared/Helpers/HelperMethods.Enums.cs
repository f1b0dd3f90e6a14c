using System;
using System.Collections.Generic;
using System.Linq;

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class HelperMethods
    {
        /// <summary>
        /// Gets every value of an enumeration.
        /// </summary>
        public static T[] GetAllValuesOfEnum<T>()
        {
            return (T[])Enum.GetValues(typeof(T));
        }
    }
}
