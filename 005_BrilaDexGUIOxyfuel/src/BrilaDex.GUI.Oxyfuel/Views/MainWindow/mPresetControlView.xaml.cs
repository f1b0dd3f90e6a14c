/*
 * WPF user control code-behind whose constructor just loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow {
    public partial class mPresetControlView : UserControl {
        public mPresetControlView() {
            this.InitializeComponent();
        }
    }
}
