/*
 * Keeps a System.Threading.Timer and a PluginWatchdogTimerState together as one entry. Both are
 * plain read/write properties, with no locking or disposal here.
 */
using System.Threading;

namespace BrilaDex.GUI.Models
{
	internal class PluginWatchdogTimerEntry
	{
		private System.Threading.Timer timer;

		private BrilaDex.GUI.Models.PluginWatchdogTimerState state;

		public System.Threading.Timer Timer
		{
			get
			{
				return this.timer;
			}
			set
			{
				this.timer = value;
			}
		}

		public BrilaDex.GUI.Models.PluginWatchdogTimerState State
		{
			get
			{
				return this.state;
			}
			set
			{
				this.state = value;
			}
		}

		public PluginWatchdogTimerEntry(System.Threading.Timer timer, BrilaDex.GUI.Models.PluginWatchdogTimerState state)
		{
			this.Timer = timer;
			this.State = state;
		}

		/// <summary>
		/// Leaves Timer and State null, so callers must assign both before use.
		/// </summary>
		public PluginWatchdogTimerEntry()
		{
			this.Timer = null;
			this.State = null;
		}
	}
}
