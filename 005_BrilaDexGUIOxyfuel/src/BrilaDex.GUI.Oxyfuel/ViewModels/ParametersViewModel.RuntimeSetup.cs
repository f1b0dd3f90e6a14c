namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
	public partial class ParametersViewModel
	{
		/// <summary>
		/// Called first in the constructor, before the design-time check, like the obfuscator's runtime set-up calls of
		/// the views (InitializeRuntime): this build has no runtime to set up.
		/// </summary>
		private void EnablePostRestart()
		{
		}
	}
}
