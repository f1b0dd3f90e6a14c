using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// Pairs an axis shortcut with the action and control views used for it; ID is matched against
    /// a combo box index. Both views start null in either constructor, so callers must assign them.
    /// </summary>
    public class XInputAxisShortcutEntity
    {
        /// <summary>
        /// Useful for looking up entity based on a 
        /// combo box's index.
        /// </summary>
        private int _id;
        /// <summary>
        /// Stores the axis' shortcut change rate.
        /// </summary>
        private AxisShortcutRates _shortcut;
        /// <summary>
        /// Stores the entity type's action view.
        /// </summary>
        private CollectionViewEntity _actionView;
        /// <summary>
        /// Stores the entity type's control view.
        /// </summary>
        private CollectionViewEntity _controlView;
        /// <summary>
        /// Returns this entity's control view.
        /// </summary>
        public CollectionViewEntity ControlView { get { return _controlView; } set { _controlView = value; } }
        /// <summary>
        /// Returns this entity's action view.
        /// </summary>
        public CollectionViewEntity ActionView { get { return _actionView; } set { _actionView = value; } }
        /// <summary>
        /// Returns this entity's shortcut.
        /// </summary>
        public AxisShortcutRates Shortcut { get { return _shortcut; } set { _shortcut = value; } }
        /// <summary>
        /// Returns this entity's id.
        /// </summary>
        public int ID { get { return _id; } set { _id = value; } }

        /// <summary>
        /// Default constructor for the entity class.
        /// </summary>
        public XInputAxisShortcutEntity()
        {
            // A new rate set takes its own copy of the default change rate list.
            _shortcut = new AxisShortcutRates();
        }

        /// <summary>
        /// All args constructor.
        /// </summary>
        /// <param name="shortcut">Shortcut to set this entity.</param>
        public XInputAxisShortcutEntity(AxisShortcutRates shortcut)
        {
            // The given shortcut is stored by reference, not cloned, so changes through either
            // reference are seen by both.
            _shortcut = shortcut;
        }
    }
}
