using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// A button, pressed with the modifiers applied, and the host function it runs.
    /// </summary>
    public class ButtonShortcut : PendantFunction, IDeepClonable<ButtonShortcut>
    {
        private ModifierButtons _modifiersApplied;

        public ModifierButtons ModifiersApplied
        {
            get { return _modifiersApplied; }
            set
            {
                _modifiersApplied = value;
                RaisePropertyChanged("ModifiersApplied");
            }
        }

        public ButtonShortcut()
            : this(new CompositeID(), PendantControl.None)
        {
        }

        public ButtonShortcut(CompositeID functionID, PendantControl button, ModifierButtons modifiersApplied = ModifierButtons.None)
            : base(functionID, button)
        {
            _modifiersApplied = modifiersApplied;
        }

        public new ButtonShortcut DeepClone()
        {
            return new ButtonShortcut(new CompositeID(FunctionID.ControlType, FunctionID.IndexNumber, FunctionID.UnitConversionNecessary), Button, _modifiersApplied);
        }
    }
}
