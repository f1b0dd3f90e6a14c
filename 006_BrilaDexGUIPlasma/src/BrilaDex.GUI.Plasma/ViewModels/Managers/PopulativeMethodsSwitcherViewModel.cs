namespace BrilaDex.GUI.Plasma.ViewModels.Managers
{
    /// <summary>
    /// The obfuscator's runtime set-up call (RegulationParamsViewModel's constructor); this build has no runtime to set up.
    /// </summary>
    internal static class PopulativeMethodsSwitcherViewModel
    {
        internal static void ActivatePopulativeMethods()
        {
        }
    }
}
