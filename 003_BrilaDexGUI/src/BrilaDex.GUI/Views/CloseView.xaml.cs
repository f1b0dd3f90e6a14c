using System.Windows;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Asks how to exit when the main window closes (DataContext: CloseViewModel); OK confirms the selected variant.
    /// </summary>
    public partial class CloseView : Window
    {
        public CloseView()
        {
            InitializeComponent();
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
