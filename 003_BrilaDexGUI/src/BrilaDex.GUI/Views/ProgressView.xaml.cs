using System.Windows;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Progress of a file being loaded or processed on the server (DataContext: ProgressViewModel).
    /// </summary>
    public partial class ProgressView : Window
    {
        public ProgressView()
        {
            InitializeComponent();
        }
    }
}
