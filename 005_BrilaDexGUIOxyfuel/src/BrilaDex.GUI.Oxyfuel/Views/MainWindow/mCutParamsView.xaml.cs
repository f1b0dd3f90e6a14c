/*
 * WPF user control code-behind that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow {
    public partial class mCutParamsView : UserControl {
        public mCutParamsView() {
            this.InitializeComponent();
        }
    }
}
