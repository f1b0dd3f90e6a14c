/*
 * Code-behind for a WPF user control whose content is defined in its paired markup.
 */
namespace BrilaDex.GUI.Views
{
    using System.Windows.Controls;
    
    
    /// <summary>
    /// stUserMacrosParams
    /// </summary>
    public partial class stUserMacrosParams : UserControl {
        
        public stUserMacrosParams() {
            // Builds the markup-defined child elements; without this call the control stays empty.
            this.InitializeComponent();
        }
    }
}
