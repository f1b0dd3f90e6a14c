/*
 * WPF user control code-behind whose constructor only builds the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    public partial class mRapidRateControlView : UserControl
    {
        public mRapidRateControlView()
        {
            InitializeComponent();
        }
    }
}
