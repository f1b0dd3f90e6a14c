/*
 * WPF user control whose code-behind does nothing beyond building its XAML-defined content at
 * construction.
 */
namespace BrilaDex.GUI.Plasma.Views {
    
    
    /// <summary>
    /// mManualControlView
    /// </summary>
    public partial class mManualControlView : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// mManualControlView
        /// </summary>
        public mManualControlView() {
            // Loads this control's XAML markup; without this call the view would have no child
            // elements.
            this.InitializeComponent();
        }
    }
}
