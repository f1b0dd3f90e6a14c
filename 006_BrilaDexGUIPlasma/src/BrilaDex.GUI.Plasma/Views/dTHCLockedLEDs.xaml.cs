/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content via
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for dTHCLockedLEDs.xaml
    /// </summary>
    public partial class dTHCLockedLEDs : UserControl
    {
        public dTHCLockedLEDs()
        {
            InitializeComponent();
        }
    }
}
