/*
 * Describes one tool by its name and a NotUsed flag, and notifies bound views through
 * PropertyChanged whenever either value actually changes. Both constructors write the fields
 * directly, so building an instance raises no events.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    public class ToolInfo : INotifyPropertyChanged
    {
        private string _name;
        private bool _notUsed;

        public string Name
        {
            get { return _name; }
            set
            {
                // String equality compares by value, so assigning the same text again, such as
                // "T1" over "T1", raises nothing.
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        public bool NotUsed
        {
            get { return _notUsed; }
            set
            {
                if (_notUsed != value)
                {
                    _notUsed = value;
                    RaisePropertyChanged("NotUsed");
                }
            }
        }

        public ToolInfo()
        {
            _name = String.Empty;
            // A tool created without arguments counts as not used, which matches the default of
            // the optional parameter in the other constructor.
            _notUsed = true;
        }

        public ToolInfo(string name, bool notUsed = true)
        {

            _name = name;
            _notUsed = notUsed;

        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        #endregion
    }
}
