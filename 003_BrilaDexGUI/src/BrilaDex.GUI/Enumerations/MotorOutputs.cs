namespace BrilaDex.GUI.Enumerations
{
    /// <summary>
    /// Each Motor Output (Pin) is represented with its own entry here.
    /// The pin IDs are strongly typed.
    /// </summary>
    public enum MotorOutputs
    {
        /// <summary>
        /// Explicit values 0 to 2. Changing them changes the pin each name identifies.
        /// </summary>
        Step = 0,

        Dir = 1,

        Enable = 2
    }
}
