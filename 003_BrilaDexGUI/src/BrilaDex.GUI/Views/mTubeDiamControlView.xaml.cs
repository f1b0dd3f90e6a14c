/*
 * WPF user control code-behind; construction just builds the element tree declared in XAML.
 */
using System.Windows.Controls;
using System.CodeDom.Compiler;

namespace BrilaDex.GUI.Views
{
    public partial class mTubeDiamControlView : UserControl
    {
        public mTubeDiamControlView()
        {
            this.InitializeComponent();
        }
    }
}
