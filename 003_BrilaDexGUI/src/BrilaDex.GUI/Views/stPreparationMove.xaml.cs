using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stPreparationMove.xaml
    /// </summary>
    public partial class stPreparationMove : UserControl
    {
        public stPreparationMove()
        {
            // Named XAML elements stay null until this call has loaded the markup.
            this.InitializeComponent();
        }
    }
}
