/*
 * Holds per-module view state: the last used process as a string and which parts are expanded as a
 * UserControlVisibility value. Each property setter stores a new value and raises PropertyChanged
 * only when the value actually differs, so bound views refresh without redundant notifications.
 * DeepClone copies both fields through a private copy constructor. The copy starts with no
 * PropertyChanged subscribers, because the event is not copied.
 */
namespace BrilaDex.GUI.Models
{
    using BrilaDex.GUI.Shared.Abstract;
    using System;
    using System.ComponentModel;
    using BrilaDex.GUI.Enumerations;

    public class ModuleEntity : INotifyPropertyChanged, IDeepClonable<ModuleEntity>
    {
        // Fields
        private string _LastUsedProcess;
        private UserControlVisibility _ExpandedParts;
        public event PropertyChangedEventHandler PropertyChanged;

        // Methods
        public ModuleEntity()
        {
            // Starts from an empty string rather than null and from UserControlVisibility.None, so
            // a fresh entity reads as having no process and nothing expanded.
            this._LastUsedProcess = string.Empty;
            this._ExpandedParts = UserControlVisibility.None;
        }

        /// <summary>
        /// The null check skips raising when nobody is subscribed; the event argument carries the
        /// property name.
        /// </summary>
        private void OnPropertyChanged(string c)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(c));
            }
        }

        private ModuleEntity(ModuleEntity obj)
        {
            this._LastUsedProcess = obj._LastUsedProcess;
            this._ExpandedParts = obj._ExpandedParts;
        }

        public ModuleEntity DeepClone()
        {
            return new ModuleEntity(this);
        }

        // Properties
        public UserControlVisibility ExpandedParts
        {
            get
            {
                return this._ExpandedParts;
            }
            set
            {
                // Comparing first means assigning the current value again raises no event.
                if (this._ExpandedParts != value)
                {
                    this._ExpandedParts = value;
                    this.OnPropertyChanged("ExpandedParts");
                }
            }
        }

        public string LastUsedProcess
        {
            get
            {
                return this._LastUsedProcess;
            }
            set
            {
                // string.Equals does an ordinal comparison in which null and empty differ, so
                // changing "" to null still raises LastUsedProcess.
                if (!string.Equals(this._LastUsedProcess, value))
                {
                    this._LastUsedProcess = value;
                    this.OnPropertyChanged("LastUsedProcess");
                }
            }
        }
    }
}
