/*
 * Code-behind for a WPF user control whose constructor just loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    public partial class ttPocketPositionView : UserControl
    {
        public ttPocketPositionView()
        {
            InitializeComponent();
        }
    }
}
