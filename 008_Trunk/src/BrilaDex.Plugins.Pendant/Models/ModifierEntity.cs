using System;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// A modifier slot of the gamepad editor: the buttons it may take (a filtered view), its mapping and the chosen button's picture.
    /// </summary>
    public class ModifierEntity : CollectionViewEntity, INotifyPropertyChanged
    {
        private ImageSource _image;

        public event PropertyChangedEventHandler PropertyChanged;

        public ModifierMapping Mapping { get; }

        public ImageSource Image
        {
            get { return _image; }
            set
            {
                _image = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Image"));
            }
        }

        public ModifierEntity(ModifierButtons modifier, CollectionViewSource source, Predicate<object> filter)
            : base(source, filter)
        {
            Mapping = new ModifierMapping(modifier, PendantControl.None);
        }
    }

    /// <summary>
    /// A gamepad button or stick and its picture.
    /// </summary>
    public class ButtonItem
    {
        public PendantControl PendantButton { get; }
        public BitmapImage Image { get; }

        public ButtonItem(PendantControl pendantButton, BitmapImage image)
        {
            PendantButton = pendantButton;
            Image = image;
        }

        public override bool Equals(object obj)
        {
            return obj is ButtonItem other && other.PendantButton == PendantButton;
        }

        public override int GetHashCode()
        {
            return PendantButton.GetHashCode();
        }
    }
}
