using System.Windows;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// The settings window (DataContext: ConfigurationDataViewModel): a tab for each settings view and one where the loaded
    /// module shows its own (DataTemplateManager); its buttons are SettingsViewModel's, which closes it through its DialogResult.
    /// </summary>
    public partial class SettingsView : Window
    {
        public SettingsView()
        {
            InitializeComponent();
        }
    }
}
