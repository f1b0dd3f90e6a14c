/*
 * Code-behind for a WPF user control whose layout lives entirely in its XAML file.
 */
namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
    using System.Windows.Controls;
    
    
    /// <summary>
    /// mRegParamsView
    /// </summary>
    public partial class mRegParamsView : UserControl {
        
        /// <summary>
        /// mRegParamsView
        /// </summary>
        public mRegParamsView() {
            // Builds the elements declared in XAML; nothing in the markup exists before this call.
            this.InitializeComponent();
        }
    }
}
