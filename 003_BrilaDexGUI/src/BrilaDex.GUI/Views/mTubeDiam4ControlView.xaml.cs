/*
 * WPF user control code-behind whose constructor only loads the paired XAML markup.
 */
using System.Windows.Controls;
using System.CodeDom.Compiler;

namespace BrilaDex.GUI.Views
{
    public partial class mTubeDiam4ControlView : UserControl
    {
        public mTubeDiam4ControlView()
        {
            this.InitializeComponent();
        }
    }
}
