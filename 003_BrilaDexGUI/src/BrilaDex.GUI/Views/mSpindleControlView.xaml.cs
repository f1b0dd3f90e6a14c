/*
 * WPF user control code-behind whose only work is building the layout declared in its XAML.
 */
using BrilaDex.GUI.ViewModels;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for mSpindleControlView.xaml
    /// </summary>
    public partial class mSpindleControlView : UserControl
    {
        public mSpindleControlView()
        {
            // Named elements from the markup stay null until this call has run.
            InitializeComponent();
        }
    }
}
