using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// The plasma module's main view, shown in the host's main window.
    /// </summary>
    public partial class PlasmaMainView : UserControl
    {
        public PlasmaMainView()
        {
            InitializeComponent();
        }
    }
}
