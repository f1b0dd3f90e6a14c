/*
 * WPF user control whose code only builds its content from its XAML.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.PresetLibraryWindow
{
    /// <summary>
    /// Логика взаимодействия для chPresetControlPanelView.xaml
    /// </summary>
    public partial class chPresetControlPanelView : UserControl
    {
        public chPresetControlPanelView()
        {
            // Named elements declared in the markup exist only after this call.
            InitializeComponent();
        }
    }
}
