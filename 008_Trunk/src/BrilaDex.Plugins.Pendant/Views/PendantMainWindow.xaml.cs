using System.Windows;

namespace BrilaDex.Plugins.Pendant.Views
{
    /// <summary>
    /// The plug-in's main window (PendantMainViewModel): device, profile and the device's shortcut editor.
    /// </summary>
    public partial class PendantMainWindow : Window
    {
        public PendantMainWindow()
        {
            InitializeComponent();
        }
    }
}
