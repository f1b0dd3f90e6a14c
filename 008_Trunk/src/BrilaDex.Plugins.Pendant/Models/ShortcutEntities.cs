using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Abstract;
using GalaSoft.MvvmLight;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// A button of a pendant picture: its shortcut, the actions it may take and whether the mouse is over it.
    /// </summary>
    public class PendantButtonShortcutEntity : ObservableObject, IPendantShortcutEntity
    {
        private bool _isHighlighted;

        public int ID { get; set; }
        public ButtonShortcut Shortcut { get; set; }
        public CollectionViewEntity ActionView { get; set; }

        public bool IsHighlighted
        {
            get { return _isHighlighted; }
            set
            {
                _isHighlighted = value;
                RaisePropertyChanged("IsHighlighted");
            }
        }
    }

    /// <summary>
    /// An axis (switch position, potentiometer) of a pendant picture, with its value range.
    /// </summary>
    public class PendantAxisShortcutEntity : ObservableObject, IPendantShortcutEntity
    {
        private bool _isHighlighted;

        public int ID { get; set; }
        public AxisShortcutMinMax Shortcut { get; set; }
        public CollectionViewEntity ActionView { get; set; }

        public bool IsHighlighted
        {
            get { return _isHighlighted; }
            set
            {
                _isHighlighted = value;
                RaisePropertyChanged("IsHighlighted");
            }
        }
    }
}
