/*
 * Code-behind for a WPF user control whose constructor only calls InitializeComponent to load the
 * markup-declared layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for stDeviceSelectionTHC.xaml
    /// </summary>
    public partial class stDeviceSelectionTHC : UserControl
    {
        public stDeviceSelectionTHC()
        {
            this.InitializeComponent();
        }
    }
}
