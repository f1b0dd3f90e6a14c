/*
 * Wraps a plugin's descriptive context with UI-facing state and raises property-change
 * notifications so bound views can refresh. Three backing fields hold the activation flag, the
 * reported lifecycle state and whether the plugin is really active. Each setter ignores unchanged
 * values and otherwise notifies through UpdateProperties. CanExecute and IsEnabled are computed
 * from these fields on every read and store nothing. One constructor copies an existing plugin
 * context's fields and starts inactive; the parameterless one, or a null parent, gets a fresh GUID
 * string as its UniqueID.
 */
using System;
using System.ComponentModel;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Enumerations;
using System.Windows;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Models
{
    public partial class PluginInfo : PluginContext, INotifyPropertyChanged
    {
        private bool _isActive; 
        private PluginActualState _actualState;
        private bool _real;

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                // Returning early on an equal value keeps bound views from receiving a
                // notification when nothing changed.
                if (_isActive == value) return;
                _isActive = value;
                UpdateProperties("IsActive");
            }
        }

        public bool CanExecute
        {
            // Both conditions must hold: an executable plugin that is not really active, or the
            // reverse, gives false.
            get { return IsExecutable && IsReallyActive; }
        }

        public PluginActualState ActualState
        {
            get { return _actualState; }
            set
            {

                if (_actualState == value) return;
                _actualState = value;
                UpdateProperties("ActualState");
            }
        }

        public bool IsEnabled
        {
            // Any state other than these three yields false.
            get { return ActualState == PluginActualState.Activated || ActualState == PluginActualState.Executed || ActualState == PluginActualState.Deactivated; }
        }

        public bool IsReallyActive
        {
            get { return _real; }
			set
			{
				if(_real == value) 
					return;
				_real = value;
				UpdateProperties("IsReallyActive");
			}
        }

        public PluginInfo()
		{
			this.UniqueID = Guid.NewGuid().ToString();
		}

        public PluginInfo(Shared.Abstract.IPluginContext parent)
		{
			// With a null parent only the identity is set, and every other inherited property
			// keeps its default.
			if(parent != null)
			{
				UniqueID = parent.UniqueID;
				Version = parent.Version;
				Name = parent.Name;
				FilePath = parent.FilePath;
				Description = parent.Description;
				IsExecutable = parent.IsExecutable;
				UserFriendlyName = parent.UserFriendlyName;
				UserFriendlyDescription = parent.UserFriendlyDescription;
				IsActive = false;
			}
			else {
				UniqueID = Guid.NewGuid().ToString();
			}
		}

        /// <summary>
        /// Public, so outside code can raise a notification for any property name, such as one of
        /// the computed ones.
        /// </summary>
        public void UpdateProperties(string propertyName)
        {
            NotifyPropertyChanged(propertyName);
        }

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
