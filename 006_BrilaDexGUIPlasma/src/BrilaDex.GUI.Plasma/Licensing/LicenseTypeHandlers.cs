using FLEIODLEDMMBOKDNCLIFNFFAHIIAPDLLOHCB;

namespace BrilaDex.GUI.Plasma.Licensing
{
    /// <summary>
    /// The module's licence handlers (Main subscribes them to the host's licence type changes): the licence status.
    /// </summary>
    internal static class LicenseTypeHandlers
    {
        internal static LicenseStatus GetInstance()
        {
            return LicenseStatus.GetInstance();
        }
    }
}
