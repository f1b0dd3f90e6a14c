/*
 * Code-behind for a WPF user control whose layout is defined in XAML.
 */
namespace BrilaDex.GUI.Plasma.Views
{
    using System.Windows.Controls;
    
    
    /// <summary>
    /// dState4AxisCoordinates
    /// </summary>
    public partial class dState4AxisCoordinates : UserControl {
        
        public dState4AxisCoordinates() {
            // Loads the XAML layout, so that named elements exist before use.
            InitializeComponent();
        }
    }
}
