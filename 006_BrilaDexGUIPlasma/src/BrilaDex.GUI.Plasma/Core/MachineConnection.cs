using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Shared.Models;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.GUI.Plasma.Core
{
    /// <summary>
    /// The connection to the controller as the preset view model checks it before it applies a preset.
    /// </summary>
    internal sealed class MachineConnection
    {
        private readonly PmControls controls;

        private MachineConnection(PmControls controls)
        {
            this.controls = controls;
        }

        internal static MachineConnection Current => new MachineConnection(SimpleIoc.Default.GetInstance<PmControls>());

        internal bool IsConnected => controls.Available;

        internal DeviceConnectionState Status => (DeviceConnectionState)(int)controls.GetValue(PMID.DevConnStateID);
    }

    /// <summary>
    /// The log of the preset view model's outcomes.
    /// </summary>
    internal static class Exceptions
    {
        internal static void Manage(string message, BrilaDex.GUI.Shared.Core.PMExceptionHandler.Level level, string category)
        {
            BrilaDex.GUI.Shared.Core.PMExceptionHandler.LogMessage(message, level, category);
        }
    }
}
