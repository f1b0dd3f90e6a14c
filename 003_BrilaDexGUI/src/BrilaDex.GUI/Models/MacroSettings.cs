/*
 * Stores the user's macro list and whether it is shown, tracks edits with a change flag, and makes
 * independent copies. Only the ShowUserMacros setter sets AreChanged and raises PropertyChanged,
 * and only when the value really changes; replacing UserMacros does neither. DeepClone runs a
 * private copy constructor that fills a new list with each macro's own DeepClone result, so the
 * copy starts with AreChanged false and no PropertyChanged subscribers.
 */
using BrilaDex.GUI.Shared.Abstract;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    public class MacroSettings : IDeepClonable<MacroSettings>, INotifyPropertyChanged
    {
        /// <summary>
        /// Nothing in this class sets this back to false, so callers must clear it through
        /// AreChanged.
        /// </summary>
        private bool _MacroMenuChanged;

        public bool AreChanged
        {
            get
            {
                return _MacroMenuChanged;
            }
            set
            {
                _MacroMenuChanged = value;
            }
        }

        private List<UserMacro> _userMacros;

        public List<UserMacro> UserMacros
        {
            get { return _userMacros; }
            set
            {
                _userMacros = value;
            }
        }

        private bool _showUserMacros;
        public bool ShowUserMacros
        {
            get { return _showUserMacros; }
            set
            {
                // Assigning the current value, such as true over true, returns here and leaves
                // AreChanged and listeners untouched.
                if (_showUserMacros == value)
                {
                    return;
                }
                _showUserMacros = value;
                AreChanged = true;
                NotifyPropertyChanged("_ShowUserMacros");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Creates default Macro Settings
        /// </summary>
        public MacroSettings()
        {
            _userMacros = new List<UserMacro>();
            _showUserMacros = true;
        }

        #region IDeepClonable Members

        private MacroSettings(MacroSettings obj)
        {
            _showUserMacros = obj.ShowUserMacros;
            // An empty list copies to an empty list; if UserMacros was set to null, ConvertAll
            // runs on null and this line throws.
            _userMacros = obj._userMacros.ConvertAll(macro => macro.DeepClone());
        }

        public MacroSettings DeepClone()
        {
            return new MacroSettings(this);
        }

        #endregion
    }
}
