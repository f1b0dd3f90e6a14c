/*
 * WPF user control whose code-behind, like the other views here, only loads its XAML layout.
 */
namespace BrilaDex.GUI.Plasma.Views {
    
    
    /// <summary>
    /// mWorkingProcessView
    /// </summary>
    public partial class mWorkingProcessView : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// mWorkingProcessView
        /// </summary>
        public mWorkingProcessView() {
            // Must run in the constructor so the XAML elements exist before the view is displayed.
            this.InitializeComponent();
        }
    }
}
