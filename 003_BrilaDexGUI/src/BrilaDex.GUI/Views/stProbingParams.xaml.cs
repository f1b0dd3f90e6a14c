using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stProbingParams.xaml
    /// </summary>
    public partial class stProbingParams : UserControl
    {
        public stProbingParams()
        {
            // Without this the control renders empty, as no XAML content loads.
            this.InitializeComponent();
        }
    }
}
