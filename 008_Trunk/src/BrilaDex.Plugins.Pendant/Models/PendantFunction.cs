using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Abstract;
using GalaSoft.MvvmLight;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// A control of the pendant and the host function (control id) it drives.
    /// </summary>
    public class PendantFunction : ObservableObject, IPendantFunction
    {
        private CompositeID _functionID;
        private PendantControl _button;

        public CompositeID FunctionID
        {
            get { return _functionID; }
            set
            {
                _functionID = value;
                RaisePropertyChanged("FunctionID");
            }
        }

        public PendantControl Button
        {
            get { return _button; }
            set
            {
                _button = value;
                RaisePropertyChanged("Button");
            }
        }

        public PendantFunction()
            : this(new CompositeID(), PendantControl.None)
        {
        }

        public PendantFunction(CompositeID functionID, PendantControl button)
        {
            _functionID = functionID;
            _button = button;
        }

        public PendantFunction DeepClone()
        {
            return new PendantFunction(new CompositeID(_functionID.ControlType, _functionID.IndexNumber, _functionID.UnitConversionNecessary), _button);
        }
    }
}
