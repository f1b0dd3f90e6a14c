using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Abstract;
using GalaSoft.MvvmLight;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// A control of a pendant picture: its shortcut, the actions it may take and whether the mouse is over it.
    /// </summary>
    public abstract class PendantShortcutEntity<TShortcut> : ObservableObject, IPendantShortcutEntity
    {
        private bool _isHighlighted;

        public int ID { get; set; }
        public TShortcut Shortcut { get; set; }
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
    /// A key of a pendant picture.
    /// </summary>
    public class PendantButtonShortcutEntity : PendantShortcutEntity<ButtonShortcut>
    {
    }

    /// <summary>
    /// An axis (switch position, potentiometer) of a pendant picture, with its value range.
    /// </summary>
    public class PendantAxisShortcutEntity : PendantShortcutEntity<AxisShortcutMinMax>
    {
    }
}
