/*
 * Pairs an OxyfuelMode value with the text shown for it, so a bound view can list modes by name
 * and hear through PropertyChanged when either one changes.
 */
using System.ComponentModel;
using BrilaDex.GUI.Oxyfuel.Enumerations;

namespace BrilaDex.GUI.Oxyfuel.Models
{
     public class OxyfuelModeName : INotifyPropertyChanged
    {
        /// <summary>
        /// The values go through the setters, but nothing has subscribed yet, so no event is raised
        /// here.
        /// </summary>
        public OxyfuelModeName(OxyfuelMode mode, string displayName)
        {
            Mode = mode;
            DisplayName = displayName;
        }

        OxyfuelMode mode;
        public OxyfuelMode Mode 
        { 
            get { return mode; }
            set
            {
                if (mode != value)
                {
                    mode = value;
                    // Copying the delegate to a local keeps the null check and the call on the
                    // same subscriber list.
                    var handler = PropertyChanged;
                    if (handler != null)
                    {
                        handler(this, new PropertyChangedEventArgs("Selected"));
                    }
                }

            }
        }

        string displayName;
        public string DisplayName 
        { 
            get { return displayName; }
            set
            {
                if (displayName != value)
                {
                    displayName = value;
                    var handler = PropertyChanged;
                    if (handler != null)
                    {
                        // An empty property name signals that all properties of the object may
                        // have changed.
                        handler(this, new PropertyChangedEventArgs(""));
                    }
                }

            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
