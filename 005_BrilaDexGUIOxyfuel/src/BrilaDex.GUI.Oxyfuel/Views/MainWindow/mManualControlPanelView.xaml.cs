using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
    /// <summary>
    /// Панель управления всеми осями
    /// </summary>
    public partial class mManualControlPanelView : UserControl
    {
        public mManualControlPanelView()
        {
            // Builds the visual tree from XAML; keep it first in the constructor.
            InitializeComponent();
        }
    }
}
