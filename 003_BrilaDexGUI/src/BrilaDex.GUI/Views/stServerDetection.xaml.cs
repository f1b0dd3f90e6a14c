using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stServerDetection.xaml
    /// </summary>
    public partial class stServerDetection : UserControl
    {
        public stServerDetection()
        {
            // Builds the XAML content, so named elements are null before this runs.
            InitializeComponent();
        }
    }
}
