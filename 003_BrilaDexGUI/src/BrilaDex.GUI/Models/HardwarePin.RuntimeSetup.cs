namespace BrilaDex.GUI.Models
{
    public partial class HardwarePin
    {
        /// <summary>
        /// Per-instance set-up of the obfuscator's runtime: nothing to set up in the plain build.
        /// </summary>
        private static void InitializeInstance(object instance)
        {
        }
    }
}
