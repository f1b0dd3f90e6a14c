/*
 * WPF user control code-behind with no logic beyond loading its XAML-defined layout on
 * construction.
 */
using System.Windows.Controls;
using System.CodeDom.Compiler;

namespace BrilaDex.GUI.Views
{
    public partial class mUserMacros4ControlHeaderView : UserControl
    {
        public mUserMacros4ControlHeaderView()
        {
            this.InitializeComponent();
        }
    }
}
