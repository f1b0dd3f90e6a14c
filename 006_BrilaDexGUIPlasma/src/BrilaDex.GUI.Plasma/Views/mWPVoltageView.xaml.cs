/*
 * WPF user control with no logic of its own; the constructor only builds its XAML content.
 */
namespace BrilaDex.GUI.Plasma.Views {
    
    
    /// <summary>
    /// mWPVoltageView
    /// </summary>
    public partial class mWPVoltageView : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// mWPVoltageView
        /// </summary>
        public mWPVoltageView() {
            // Builds the visual tree from the XAML, so the content exists once the constructor
            // returns.
            this.InitializeComponent();
        }
    }
}
