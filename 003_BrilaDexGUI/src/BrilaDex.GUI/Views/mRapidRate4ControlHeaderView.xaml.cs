/*
 * WPF header control; InitializeComponent builds its visual tree from the paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    public partial class mRapidRate4ControlHeaderView : UserControl
    {
        public mRapidRate4ControlHeaderView()
        {
            InitializeComponent();
        }
    }
}
