using System;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
	public partial class OxyMainWindowViewModel
	{
		/// <summary>
		/// The module's main view last created (mwUserControl sets it).
		/// </summary>
		internal static UserControl _windowReference;

		/// <summary>
		/// Called first in the constructor, before the design-time check, like the obfuscator's runtime set-up calls of
		/// the views (InitializeRuntime): this build has no runtime to set up.
		/// </summary>
		private void Initialize()
		{
		}

		/// <summary>
		/// The THC simulation window closed: the next ShowThcSimulationWindowCommand opens a new one.
		/// </summary>
		private void OnThcSimulationWindowClosed(object sender, EventArgs e)
		{
			_simulationSettingsWindow = null;
			IsThcSimulationWindowOpen = false;
		}
	}
}
