/*
 * Code-behind for a WPF window; building it only loads its XAML content.
 */
namespace BrilaDex.GUI.Views.ChildWindows {
    using System.Windows;
    
    
    /// <summary>
    /// ColorSetupWindow
    /// </summary>
    public partial class ColorSetupWindow : Window {
        
        public ColorSetupWindow() {
            // Loads the markup and fills the named control fields, which stay null until then.
            InitializeComponent();
        }
    }
}
