/*
 * WPF user control code-behind whose constructor only loads its XAML layout.
 */
using System.Windows;

namespace BrilaDex.Plugins.Pendant.Views
{
    public partial class ucPLCM_R1 : System.Windows.Controls.UserControl
    {
        
        public ucPLCM_R1()
        {
            this.InitializeComponent();
        }
    }
}
