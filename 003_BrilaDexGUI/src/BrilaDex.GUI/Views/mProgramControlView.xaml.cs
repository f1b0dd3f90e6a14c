/*
 * Code-behind with no logic beyond building this control's XAML layout on construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    public partial class mProgramControlView : UserControl
    {
        public mProgramControlView()
        {
            InitializeComponent();
        }
    }
}
