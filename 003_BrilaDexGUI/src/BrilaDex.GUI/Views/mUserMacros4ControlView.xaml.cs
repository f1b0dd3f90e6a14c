/*
 * WPF user control code-behind; its constructor only calls InitializeComponent to load the markup.
 */
using System.Windows.Controls;
using System.CodeDom.Compiler;

namespace BrilaDex.GUI.Views
{
    public partial class mUserMacros4ControlView : UserControl
    {
        public mUserMacros4ControlView()
        {
            this.InitializeComponent();
        }
    }
}
