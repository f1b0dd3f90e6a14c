/*
 * User control whose constructor loads its XAML-declared content and adds no further state.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    public partial class mRapidRate4ControlView : UserControl
    {
        public mRapidRate4ControlView()
        {
            InitializeComponent();
        }
    }
}
