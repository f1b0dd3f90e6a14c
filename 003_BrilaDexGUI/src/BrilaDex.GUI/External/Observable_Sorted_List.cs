/*
 * Keeps reference-type items in an always-sorted list and reports every change through
 * property-change and collection-change events so bound views can follow. Add places each item by
 * binary search and subscribes to that item's PropertyChanged, while Remove, RemoveAt and Clear
 * unsubscribe it. When a subscribed item reports a change, OnItemChanged checks it against its
 * neighbours and, if it is now out of order, moves it and raises a Move event. Positional writes
 * through Insert and the indexer setter throw, so Add is the only way to grow the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;

namespace BrilaDex.GUI.External
{
    // An observable list that is guaranteed to be sorted by a user-supplied comparison function.
    public class ObservableSortedList<T> : IList<T>, INotifyPropertyChanged, INotifyCollectionChanged where T : class, INotifyPropertyChanged
    {
        private List<T> items;  // Notice that this specialization for reference types means that no boxing is required, even for search
        /// <summary>
        /// Decides every ordering; items that compare equal are allowed and kept side by side.
        /// </summary>
        private IComparer<T> comparer;

        #region Constructors

        /// <summary>
        /// Chains to the capacity constructor, which falls back to the default comparer.
        /// </summary>
        public ObservableSortedList() : this(4)
        {
        }

        public ObservableSortedList(int capacity = 4, IComparer<T> comparer = null)
        {
            items = new List<T>(capacity);
            this.comparer = comparer ?? Comparer<T>.Default;
        }

        public ObservableSortedList(IEnumerable<T> items, IComparer<T> comparer = null)
        {
            this.items = new List<T>(items);
            this.comparer = comparer ?? Comparer<T>.Default;
            // List.Sort is unstable, so equal-comparing input items may end up in a different
            // relative order than they were given.
            this.items.Sort(this.comparer);
            foreach (var item in this.items)
                item.PropertyChanged += OnItemChanged;
        }


        #endregion


        #region Method implementations

        public int Count => items.Count;
        public bool IsReadOnly => false;


        public void Clear()
        {
            // Handlers are detached before clearing so removed items no longer trigger reordering.
            foreach (var item in items)
                item.PropertyChanged -= OnItemChanged;
            items.Clear();
            // A Reset event is raised rather than one Remove per item.
            OnCollectionChanged();
            RaisePropertyChanged("Count");
        }


        public void Add(T item)
        {
            // For example, adding 4 to [1,3,3,5] makes BinarySearch return ~3, and complementing
            // gives insertion index 3.
            int idx = items.BinarySearch(item, comparer);
            if (idx < 0)        // not found
                idx = ~idx;
            else                // Insert after partition
            {
                // BinarySearch may land on any member of a run of equals; stepping past the whole
                // run puts the new item after them, so adding 3 to [1,3,3,5] inserts at index 3
                // and keeps insertion order among equals.
                do
                    ++idx;
                while (idx < items.Count && comparer.Compare(items[idx], item) == 0);
            }
            items.Insert(idx, item);
            item.PropertyChanged += OnItemChanged;
            OnCollectionChanged(item, idx);
            RaisePropertyChanged("Count");
        }


        public void Insert(int index, T item)
        {
            throw new InvalidOperationException("Insert not supported, use Add for sorted insertion");
        }


        public bool Remove(T item)
        {
            // Uses the reference-matching search below, so an equal-comparing but different
            // instance is not removed.
            int idx = IndexOf(item);
            if (idx < 0)   // not found
                return false;
            item.PropertyChanged -= OnItemChanged;
            items.RemoveAt(idx);
            OnCollectionChangedRemove(item, idx);
            RaisePropertyChanged("Count");
            return true;
        }


        public void RemoveAt(int index)
        {
            // An out-of-range index throws here, before any handler is detached or any event is
            // raised.
            T item = items[index];
            item.PropertyChanged -= OnItemChanged;
            items.RemoveAt(index);
            OnCollectionChangedRemove(item, index);
            RaisePropertyChanged("Count");
        }


        public T this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                throw new InvalidOperationException("Set is not supported"); 
            }
        }


        public int IndexOf(T item)
        {
            // Binary search only finds some element that compares equal, which need not be this
            // instance.
            int idx = items.BinarySearch(item, comparer);
            if (idx < 0)
                return -1;
            if (ReferenceEquals(items[idx], item))
                return idx;
            // Scans left, then right, through the run of equal-comparing neighbours looking for
            // the same reference, stopping at the first element that compares differently; none
            // found gives -1.
            for (int i = idx - 1; i >= 0 && comparer.Compare(items[i], item) == 0; i--)
            {
                if (ReferenceEquals(items[i], item))
                    return i;
            }
            for (int i = idx + 1; i < items.Count && comparer.Compare(items[i], item) == 0; i++)
            {
                if (ReferenceEquals(items[i], item))
                    return i;
            }
            return -1;
        }

        public bool Contains(T item)
        {
            return IndexOf(item) >= 0;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
        #endregion


        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate first means a subscriber leaving between the null check and the
            // call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion


        #region INotifyCollectionChanged implementation

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void OnCollectionChanged()
        {
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void OnCollectionChanged(T item, int index)
        {
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        /// <summary>
        /// The Move args get the third argument as the new position and the second as the old one.
        /// </summary>
        private void OnCollectionChanged(T item, int index, int oldIndex)
        {
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, item, oldIndex, index));
        }

        private void OnCollectionChangedRemove(T item, int index)
        {
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }
        #endregion


        /// <summary>
        /// Runs after a subscribed item has changed; the rest of the list is still sorted, so only
        /// this item can be misplaced.
        /// </summary>
        private void OnItemChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // The cast holds because this handler is only attached to items stored in the list.
            var item = (T)sender;

            // Find in the collection - remember that the item already is changed
            var index = items.IndexOf(item);

            // The whole list is already sorted, and only this item has changed. This means that we need
            // to check if this element needs to be relocated.
            if (index > 0 && comparer.Compare(items[index - 1], item) > 0)
            {
                // Example: in [1,4,6,9] the 6 becomes 2; its left neighbour 4 is larger, so it is
                // removed, leaving [1,4,9], BinarySearch for 2 gives ~1, and it is reinserted at
                // 1, giving [1,2,4,9].
                items.RemoveAt(index);      // to small
                // The search runs after removal so the item does not match itself and the list
                // searched is fully sorted.
                int idx = items.BinarySearch(item, comparer);
                if (idx < 0)
                    idx = ~idx;
                else
                {
                    do
                        ++idx;
                    while (idx < items.Count && comparer.Compare(items[idx], item) == 0);
                }
                items.Insert(idx, item);
                // The old index is passed second and the new one third.
                OnCollectionChanged(item, index, idx);
            }
            else if (index < items.Count - 1 && comparer.Compare(item, items[index + 1]) > 0)
            {
                // Mirror case: the item now compares above its right neighbour, so it is moved
                // further toward the end.
                items.RemoveAt(index);      // to big
                int idx = items.BinarySearch(item, comparer);
                if (idx < 0)
                    idx = ~idx;
                else
                {
                    do
                        ++idx;
                    while (idx < items.Count && comparer.Compare(items[idx], item) == 0);
                }
                items.Insert(idx, item);
                // If neither neighbour is out of order the item stays in place and no event is
                // raised.
                OnCollectionChanged(item, index, idx);
            }
        }
    }
}
