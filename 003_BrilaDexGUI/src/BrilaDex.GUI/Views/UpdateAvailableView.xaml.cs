using System.Windows;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Offers the update found (DataContext: UpdateAvailableViewModel); Update closes it with DialogResult true.
    /// </summary>
    public partial class UpdateAvailableView : Window
    {
        public UpdateAvailableView()
        {
            InitializeComponent();
        }
    }
}
