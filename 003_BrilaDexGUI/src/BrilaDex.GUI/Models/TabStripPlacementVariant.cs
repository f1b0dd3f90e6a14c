/*
 * Pairs a TabStripPlacement key with a string value. Either one can be changed later, and each
 * change raises PropertyChanged with that property's name for bound listeners.
 */
namespace BrilaDex.GUI.Models
{
    using BrilaDex.GUI.Enumerations;
    using System.ComponentModel;

    public class TabStripPlacementVariant : INotifyPropertyChanged
    {
        // Fields
        private TabStripPlacement _Key;
        private string _Value;
        public event PropertyChangedEventHandler PropertyChanged;

        // Methods
        public TabStripPlacementVariant(TabStripPlacement key, string val)
        {
            // The constructor writes the fields directly, so no PropertyChanged fires during
            // construction.
            this._Key = key;
            this._Value = val;
        }

        private void OnPropertyChanged(string c)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(c));
            }
        }

        // Properties
        public TabStripPlacement Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                if (this._Key != value)
                {
                    this._Key = value;
                    this.OnPropertyChanged("Key");
                }
            }
        }

        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                // The string != operator compares contents, so assigning equal text held in a
                // different string instance raises no event.
                if (this._Value != value)
                {
                    this._Value = value;
                    this.OnPropertyChanged("Value");
                }
            }
        }
    }
}
