using System;
using System.ComponentModel;
using System.Windows.Data;

namespace BrilaDex.GUI.Shared.Models
{
    /// <summary>
    /// A filtered view over a collection: the CollectionViewSource and the filter its view applies.
    /// </summary>
    public class CollectionViewEntity
    {
        public CollectionViewEntity(CollectionViewSource source, Predicate<object> filter)
        {
            Source = source;
            Filter = filter;
            View = source.View;
            if (View != null)
                View.Filter = filter;
        }

        public CollectionViewSource Source { get; }

        public Predicate<object> Filter { get; }

        public ICollectionView View { get; }
    }
}
