/*
 * Code-behind for a second WPF user control whose layout lives in XAML.
 */
namespace BrilaDex.GUI.Plasma.Views
{
    using System.Windows.Controls;
    
    
    /// <summary>
    /// dStateControls
    /// </summary>
    public partial class dStateControls : UserControl {
        
        public dStateControls() {
            // Builds the control's element tree from its markup.
            InitializeComponent();
        }
    }
}
