/*
 * Timer state types built on GeneralTimerState; the first adds a flag set when it is constructed.
 */
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Models
{
	public partial class AddServerTimerState : GeneralTimerState
	{
		public bool AddFoundServer;

		public AddServerTimerState(bool addFoundServer)
		{
			AddFoundServer = addFoundServer;
			// Resets the inherited cancel flag and tick count.
			Canceled = false;
			Ticks = 0;
		}
	}

	public class PluginWatchdogTimerState : GeneralTimerState
	{
		public PluginWatchdogTimerState() : base()
		{
		}
	}
}
