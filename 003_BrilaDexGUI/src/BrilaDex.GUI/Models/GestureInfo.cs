using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Enumerations;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// Information that describes a Gesture or Keyboard shortcut.
    /// </summary>
    public class GestureInfo : INotifyPropertyChanged, IEquatable<GestureInfo>
    {
        /// <summary>
        /// With no subscribers this does nothing, which is why the constructors can set properties
        /// before anyone has attached a handler.
        /// </summary>
        private void OnPropertyChanged(string name) {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GestureInfo"/> class.
        /// </summary>
        public GestureInfo()
        {
            // With the defaults, the info applies to every module type and belongs to no group
            // until it is configured.
            this.ID = new CompositeID();
            this.Gesture = null;
            this.Name = string.Empty;
            this.Description = string.Empty;
            this.GestureToEdit = string.Empty;
            this.ModuleRequired = ModuleType.All;
            this.Group = ShortcutGroup.None;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GestureInfo"/> class.
        /// </summary>
        /// <param name="id">The gesture identifier.</param>
        /// <param name="gesture">The gesture.</param>
        /// <param name="moduleRequired">The module required.</param>
        /// <param name="name">The gesture name.</param>
        /// <param name="description">The gesture description.</param>
        /// <param name="group">The optional group.</param>
        public GestureInfo(CompositeID id, AnyKeyGesture gesture, ModuleType moduleRequired, string name, string description, ShortcutGroup group = ShortcutGroup.None)
        {
            this.ID = id;
            this.Gesture = gesture;
            this.ModuleRequired = moduleRequired;
            this.Name = name;
            this.Description = description;
            // GestureToEdit is not a parameter and always starts empty, so no edit is pending on a
            // new info.
            this.GestureToEdit = string.Empty;
            this.Group = group;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GestureInfo" /> class from a gesture info.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="gestureInfo">The gesture info from which the shortcut info is initialized.</param>
        /// <param name="name">The gesture name.</param>
        /// <param name="description">The gesture description.</param>
        /// <param name="group">The optional group.</param>
        public GestureInfo(CompositeID id, KeyboardShortcutInfo gestureInfo, string name, string description, ShortcutGroup group = ShortcutGroup.None)
        {
            this.ID = id;
            // The source info must not be null, because its Gesture and ModuleRequired are read
            // here and a null source throws.
            this.Gesture = gestureInfo.Gesture;
            this.ModuleRequired = gestureInfo.ModuleRequired;
            this.Name = name;
            this.Description = description;
            // Editing always starts from empty text, whatever the source gesture holds.
            this.GestureToEdit = string.Empty;
            this.Group = group;
        }
        
        /// <summary>
        /// Gets the group.
        /// </summary>
        /// <value>
        /// The group.
        /// </value>
        public ShortcutGroup Group { get; set; }

        /// <summary>
        /// Gets the module required.
        /// </summary>
        /// <value>
        /// The module required.
        /// </value>
        public ModuleType ModuleRequired { get; set; }

        /// <summary>
        /// Represents the event raised when the info was changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True if the current info is changed, else false.
        /// </summary>
        public bool IsChanged { get; set; }

        /// <summary>
        /// Gets or sets the gesture text being edited.
        /// </summary>
        public string GestureToEdit
        {
            get
            {
                return _GestureToEdit;
            }
            set
            {
                // Raises the event only when the text actually differs, so rewriting the same text
                // while editing causes no notification.
                if (_GestureToEdit != value) 
                {
                    _GestureToEdit = value;
                    OnPropertyChanged("GestureToEdit");
                }
            }
        }
        private string _GestureToEdit;

        /// <summary>
        /// Gets or sets the gesture.
        /// </summary>
        public AnyKeyGesture Gesture
        {
            get
            {
                return _Gesture;
            }
            set
            {
                // Compared with !=, and the event fires only when that reports a difference.
                if (_Gesture != value)
                {
                    _Gesture = value;
                    OnPropertyChanged("Gesture");
                }
            }
        }
        private AnyKeyGesture _Gesture;

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                // Raises the event on every assignment, even when the value is unchanged.
                _Description = value;
                OnPropertyChanged("Description");
            }
        }
        private string _Description;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Like Description, this notifies even when the same name is assigned again.
                _Name = value;
                OnPropertyChanged("Name");
            }
        }
        private string _Name;

        /// <summary>
        /// Gets or sets the gestures identifier.
        /// </summary>
        public CompositeID ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Unlike the other setters, this raises no PropertyChanged, so bound views are not
                // told of an ID change.
                _ID = value;
            }
        }
        private CompositeID _ID;

        #region Equals

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // The hash comes from ID only, so edits to Gesture, Name or Description leave it
            // stable, but reassigning ID while the instance sits in a hash-based collection makes
            // it unfindable there.
            return ID.GetHashCode();
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // A null or an object of another type becomes null through the cast and so compares
            // unequal.
            return this.Equals(obj as GestureInfo);
        }

        /// <summary>
        /// Determines whether the specified <see cref="GestureInfo" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="GestureInfo" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="GestureInfo" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(GestureInfo obj)
        {
            // Equality rests on ID alone, so two infos with different gestures, names or groups
            // still compare equal when their IDs match.
            return (obj != null && obj.ID.Equals(ID));
        }

        #endregion
    }
}
