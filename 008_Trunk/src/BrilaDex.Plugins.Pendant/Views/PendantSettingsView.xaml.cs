using System.Windows;
using BrilaDex.Plugins.Pendant.Helpers;

namespace BrilaDex.Plugins.Pendant.Views
{
    public partial class PendantSettingsView : Window
    {
        public PendantSettingsView()
        {
            InitializeComponent();
            DialogResultCloser.Attach(this);
        }
    }
}
