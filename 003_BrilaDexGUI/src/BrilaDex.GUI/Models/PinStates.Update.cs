using System.Linq;
using BrilaDex.GUI.Enumerations;

namespace BrilaDex.GUI.Models
{
    public partial class PinStates
    {
        /// <summary>
        /// Copies these pin states into the states the views show: pin by pin while the lists match, whole lists otherwise.
        /// Returns the lists replaced, whose views must be rebuilt.
        /// </summary>
        public PinStateUpdated Update(PinStates target)
        {
            var updated = PinStateUpdated.None;

            if (target.InputPins.Count == InputPins.Count)
                for (int i = 0; i < InputPins.Count; i++)
                    target.InputPins[i].IsActive = InputPins[i].IsActive;
            else
            {
                target.InputPins = InputPins;
                updated |= PinStateUpdated.InputPins;
            }

            if (target.OutputPins.Count == OutputPins.Count)
                for (int i = 0; i < OutputPins.Count; i++)
                    target.OutputPins[i].IsActive = OutputPins[i].IsActive;
            else
            {
                target.OutputPins = OutputPins;
                updated |= PinStateUpdated.OutputPins;
            }

            // A motor mapped to another axis counts as a changed list, as a list of another length does.
            if (target.MotorPins.Select(m => m.MappedAxisID).SequenceEqual(MotorPins.Select(m => m.MappedAxisID)))
                for (int i = 0; i < MotorPins.Count; i++)
                {
                    target.MotorPins[i].HomeIsActive = MotorPins[i].HomeIsActive;
                    target.MotorPins[i].LimitLowIsActive = MotorPins[i].LimitLowIsActive;
                    target.MotorPins[i].LimitHighIsActive = MotorPins[i].LimitHighIsActive;
                    target.MotorPins[i].StepIsActive = MotorPins[i].StepIsActive;
                    target.MotorPins[i].DirIsActive = MotorPins[i].DirIsActive;
                    target.MotorPins[i].EnableIsActive = MotorPins[i].EnableIsActive;
                }
            else
            {
                target.MotorPins = MotorPins;
                updated |= PinStateUpdated.MotorPins;
            }

            return updated;
        }
    }
}
