namespace BrilaDex.GUI.Models
{
    public partial class ConfigMotor
    {
        /// <summary>
        /// Common set-up of both constructors: every field is then set by the constructor itself, so there is nothing more to set.
        /// </summary>
        private static void InitializeInstance(ConfigMotor motor)
        {
        }
    }
}
