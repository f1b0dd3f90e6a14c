using System.Windows;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// The plug-ins window: the main window's plug-ins list (DataContext: MainWindowViewModel), each to activate or not;
    /// its buttons are PluginControlViewModel's, which closes it through its DialogResult.
    /// </summary>
    public partial class PluginControlView : Window
    {
        public PluginControlView()
        {
            InitializeComponent();
            Loaded += (sender, e) => (DataContext as MainWindowViewModel)?.PluginWindowLoadedCommand.Execute(null);
        }
    }
}
