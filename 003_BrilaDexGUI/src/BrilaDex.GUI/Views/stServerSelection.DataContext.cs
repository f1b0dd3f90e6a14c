using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Views
{
    // The server views of the settings show the server search of ConfigurationDataViewModel
    // (SelectedServer's name, address, port, version, clients; the search buttons).

    public partial class stServerSelection
    {
        private void SetSeverData() => DataContext = SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();
    }

    public partial class stServerNotAvailable
    {
        private void SetNetworkData() => DataContext = SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();
    }
}
