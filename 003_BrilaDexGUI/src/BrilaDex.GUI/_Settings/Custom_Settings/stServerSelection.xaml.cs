using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.ViewModels.MachineSetup;


namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stServerSelection.xaml
    /// </summary>
    public partial class stServerSelection : UserControl
    {
        public stServerSelection()
        {
            SetSeverData();
            this.InitializeComponent();
        }

        
    }
}
