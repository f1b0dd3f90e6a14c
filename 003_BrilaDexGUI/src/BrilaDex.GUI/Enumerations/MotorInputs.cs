namespace BrilaDex.GUI.Enumerations
{
    /// <summary>
    /// Each Motor input (Pin) is represented with its own entry here.
    /// The pin IDs are strictly typed.
    /// </summary>
    public enum MotorInputs
    {
        /// <summary>
        /// Explicit values 0 to 2. Changing them changes the pin each name identifies.
        /// </summary>
        Home = 0,

        LimitLow = 1,

        LimitHigh = 2
    }
}
