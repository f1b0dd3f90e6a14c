using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for mwStatusBar.xaml
    /// </summary>
    public partial class mwStatusBar : UserControl
    {
        public mwStatusBar()
        {
            // Bindings resolve against the DataContext inherited from the hosting element.
            InitializeComponent();
        }
    }
}
