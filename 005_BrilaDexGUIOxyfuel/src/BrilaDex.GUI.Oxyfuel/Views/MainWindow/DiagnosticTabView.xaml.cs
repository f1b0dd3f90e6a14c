/*
 * WPF user control with no logic of its own; its content comes from the paired XAML markup.
 */
namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
    using System.Windows.Controls;
    
    
    /// <summary>
    /// DiagnosticTabView
    /// </summary>
    public partial class DiagnosticTabView : UserControl {
        
        /// <summary>
        /// DiagnosticTabView
        /// </summary>
        public DiagnosticTabView() {
            // Loads the XAML-declared element tree; named elements stay null until this runs.
            this.InitializeComponent();
        }
    }
}
