using System.Windows;
using BrilaDex.Plugins.Pendant.Helpers;

namespace BrilaDex.Plugins.Pendant.Views
{
    public partial class AddNewProfileView : Window
    {
        public AddNewProfileView()
        {
            InitializeComponent();
            DialogResultCloser.Attach(this);
        }
    }
}
