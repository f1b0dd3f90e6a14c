using System.Collections.Generic;

namespace BrilaDex.GUI.External
{
    /// <summary>
    /// Inteface for providing items to VirtualizingCollection.
    /// </summary>
    public interface IItemsProvider<T>
    {
        /// <summary>
        /// Gets the total number of items available
        /// </summary>
        /// <returns></returns>
        int FetchCount();

        /// <summary>
        /// Fetches the range of items.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="count">The number of items to fetch.</param>
        /// <returns></returns>
        IList<T> FetchRange(int startIndex, int count);
    }
}
