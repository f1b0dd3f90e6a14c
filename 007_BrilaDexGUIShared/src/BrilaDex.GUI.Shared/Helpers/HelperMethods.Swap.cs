using System.Collections.Generic;

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class HelperMethods
    {
        /// <summary>
        /// Swaps two items of a list; false when an index is out of range or both are the same.
        /// </summary>
        public static bool Swap<T>(IList<T> list, int first, int second)
        {
            if (first == second || first < 0 || second < 0 || first >= list.Count || second >= list.Count)
                return false;
            T item = list[first];
            list[first] = list[second];
            list[second] = item;
            return true;
        }
    }
}
