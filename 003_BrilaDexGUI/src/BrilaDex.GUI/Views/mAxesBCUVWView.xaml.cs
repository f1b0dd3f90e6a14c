using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for mAxesBCUVWView.xaml
    /// </summary>
    public partial class mAxesBCUVWView : UserControl
    {
        public mAxesBCUVWView()
        {
            // Loads the XAML layout; named elements stay null until this call.
            this.InitializeComponent();
        }
    }
}
