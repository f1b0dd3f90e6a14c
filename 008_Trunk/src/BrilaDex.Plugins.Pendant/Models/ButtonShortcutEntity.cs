using BrilaDex.GUI.Shared.Models;
using System.Collections.Generic;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// Pairs a button shortcut with the collection views shown for it. ID is matched against a
    /// combo box index.
    /// </summary>
    public class XInputButtonShortcutEntity
    {
        /// <summary>
        /// Useful for looking up entity based on a 
        /// combo box's index.
        /// </summary>
        private int _id;
        /// <summary>
        /// Stores the collection view for this entity.
        /// </summary>
        private List<CollectionViewEntity> _collectionViews;
        /// <summary>
        /// Stores the core function shortcut.
        /// </summary>
        private ButtonShortcut _shortcut;
        /// <summary>
        /// Returns and sets entity ID;
        /// </summary>
        public int ID { get { return _id; } set { _id = value; } }
        /// <summary>
        /// Returns and sets collection views.
        /// </summary>
        public List<CollectionViewEntity> CollectionViews { get { return _collectionViews; } set { _collectionViews = value; } }
        /// <summary>
        /// Returns and sets button shortcut.
        /// </summary>
        public ButtonShortcut Shortcut { get { return _shortcut; } set { _shortcut = value; } }

        /// <summary>
        /// Default constructor for the entity class.
        /// </summary>
        public XInputButtonShortcutEntity()
        {
            _shortcut = new ButtonShortcut();
            // Both constructors start with an empty list, so views can be added without a null
            // check.
            _collectionViews = new List<CollectionViewEntity>();
        }

        /// <summary>
        /// All args constructor.
        /// </summary>
        /// <param name="shortcut">Shortcut to set.</param>
        public XInputButtonShortcutEntity(ButtonShortcut shortcut)
        {
            // The given shortcut is stored by reference, not cloned.
            _shortcut = shortcut;
            _collectionViews = new List<CollectionViewEntity>();
        }
    }
}
