using BrilaDex.GUI.Oxyfuel.ViewModels.Locator;

namespace BrilaDex.GUI.Oxyfuel
{
	/// <summary>
	/// The entry class's id (ModuleManager accepts a module only when GetID is a GUID) and the part its constructor calls:
	/// creating the module's view-model locator registers the module's view models before Initialize and Execute look them up.
	/// </summary>
	public partial class Main
	{
		private readonly string MODULE_ID = "7b9a91d4-031b-48a2-9206-874fb7f37295";

		private ViewModelLocator viewModelLocator;

		private void InitializeComponent()
		{
			this.viewModelLocator = new ViewModelLocator();
		}
	}
}
