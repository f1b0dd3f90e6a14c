using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for mRegParamsIncsView.xaml
    /// </summary>
    public partial class mRegParamsIncsView : UserControl
    {
        public mRegParamsIncsView()
        {
            // Loads the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
