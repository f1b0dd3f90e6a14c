// tabSettingsMotorsView.xaml.cs and tabSettingsPinoutsView.xaml.cs, built in this assembly, import BrilaDex.GUI.ViewModels,
// the namespace of their view model in BrilaDex.GUI (which this assembly can't reference): declared here, it holds nothing.
namespace BrilaDex.GUI.ViewModels
{
}
