namespace BrilaDex.GUI.Models
{
    public partial class PinStates
    {
        /// <summary>
        /// Copies these pin states into the states the views show: pin by pin while the lists match, whole lists otherwise.
        /// </summary>
        public void Update(PinStates target)
        {
            if (target.InputPins.Count == InputPins.Count)
                for (int i = 0; i < InputPins.Count; i++)
                    target.InputPins[i].IsActive = InputPins[i].IsActive;
            else
                target.InputPins = InputPins;

            if (target.OutputPins.Count == OutputPins.Count)
                for (int i = 0; i < OutputPins.Count; i++)
                    target.OutputPins[i].IsActive = OutputPins[i].IsActive;
            else
                target.OutputPins = OutputPins;

            target.MotorPins = MotorPins;
        }
    }
}
