/*
 * WPF user control whose content comes entirely from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for dState4Coordinates.xaml
    /// </summary>
    public partial class dState4Coordinates : UserControl
    {
        public dState4Coordinates()
        {
            // Builds the XAML-defined elements; without this call the control shows nothing.
            InitializeComponent();
        }
    }
}
