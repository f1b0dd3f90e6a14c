namespace BrilaDex.GUI.Models
{
    public partial class SpindleModeName
    {
        /// <summary>
        /// Names of the properties this class raises.
        /// </summary>
        private static class Constants
        {
            public const string PRREvntName = nameof(Name);
            public const string PRREvntMode = nameof(Mode);
        }
    }
}
