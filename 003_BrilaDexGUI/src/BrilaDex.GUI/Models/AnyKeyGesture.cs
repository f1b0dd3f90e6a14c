using System;
using System.ComponentModel;
using System.Windows.Input;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// Matches one key with an exact modifier set. Any Key value is accepted, including keys with
    /// ModifierKeys.None.
    /// </summary>
    public class AnyKeyGesture : InputGesture, INotifyPropertyChanged
    {
        #region Fields
        Key key;
        ModifierKeys modifiers;
        ShortcutActionType type;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the key of this AnyKeyGesture.
        /// </summary>
        public Key Key
        {
            get { return key; }
            protected set
            {
                if (key != value)
                {
                    key = value;
                    // Both Key and Modifiers report the name "AnyKeyGesture", so a listener cannot
                    // tell which of the two changed.
                    OnPropertyChanged("AnyKeyGesture");
                }
            }
        }

        /// <summary>
        /// Gets the modifiers of this AnyKeyGesture.
        /// </summary>
        public ModifierKeys Modifiers
        {
                        get { return modifiers; }
            protected set
            {
                if (modifiers != value)
                {
                    modifiers = value;
                    OnPropertyChanged("AnyKeyGesture");
                }
            }
        }

        /// <summary>
        /// Gets the shortcut action type of this AnyKeyGesture.
        /// </summary>
        public ShortcutActionType Type
        {
            get { return type; }
            protected set
            {
                type = value;
            }
        }
        #endregion

        #region Ctor
        /// <summary>
        /// Initializes a new instance of the AnyKeyGesture class.
        /// </summary>
        /// <param name="key">The key for this gesture.</param>
        /// <param name="modifiers">The modifiers for this gesture.</param>
        /// <param name="type">The shortcut action type for this gesture.</param>
        public AnyKeyGesture(Key key, ModifierKeys modifiers, ShortcutActionType type = ShortcutActionType.None)
        {
            // Fields are set directly, so construction raises no PropertyChanged.
            this.key = key;
            this.modifiers = modifiers;
            this.Type = type;
        }
        #endregion
        #region Method
        /// <summary>
        /// Determines whether the input event specified matches this gesture.
        /// </summary>
        /// <param name="targetElement">The target of the input event.</param>
        /// <param name="inputEventArgs">The input event data to compare this gesture to.</param>
        /// <returns>
        /// true if the event signified by the inputEventArgs parameter matches
        /// this gesture.
        /// </returns>
        public override bool Matches(object targetElement, InputEventArgs inputEventArgs)
        {
            // Mouse, stylus or other non-keyboard input gives null here and never matches.
            KeyEventArgs keyEventArgs = inputEventArgs as KeyEventArgs;

            if (keyEventArgs == null)
            {
                return false;
            }

            if (key != keyEventArgs.Key)
            {
                return false;
            }

            // Equality is exact: Ctrl+S does not match a Ctrl+Shift+S press, and a gesture with
            // ModifierKeys.None matches only an unmodified press.
            return modifiers == keyEventArgs.KeyboardDevice.Modifiers;
        }
        #endregion
        

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            // Without this check, raising with no subscribers would throw NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
