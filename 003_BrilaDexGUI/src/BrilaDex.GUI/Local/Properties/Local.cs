namespace BrilaDex.GUI.Local.Properties
{
    /// <summary>
    /// Progress-window resource key and the 3D-listener log texts MainCore uses.
    /// </summary>
    internal static class Local
    {
        internal const string Processing = "Processing";

        internal const string HandleVisualDisabled = "3D model listener stopped: visualization is disabled.";

        internal const string HandleVisualNotInitialized = "3D model listener stopped: visualization control is not initialized.";
    }
}
