/*
 * Code-behind for a WPF user control whose constructor calls SetSeverData before loading its XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;


namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stServerSelection.xaml
    /// </summary>
    public partial class stServerSelection : UserControl
    {
        public stServerSelection()
        {
            // Runs before InitializeComponent, so XAML-named elements do not exist yet.
            SetSeverData();
            this.InitializeComponent();
        }

        
    }
}
