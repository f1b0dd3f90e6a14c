using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Shared.ViewModels.MachineViewModels;
using BrilaDex.GUI.Shared.Messaging;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for ttToolChangeModeView.xaml
    /// </summary>
    public partial class ttToolChangeModeView : UserControl
    {
        public ttToolChangeModeView()
        {
            InitializeComponent();
        }
    }
}
