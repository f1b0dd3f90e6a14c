/*
 * WPF user control code-behind whose constructor only builds the control from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for mAxis4ExpanderValuesView.xaml
    /// </summary>
    public partial class mAxis4ExpanderValuesView : UserControl
    {
        public mAxis4ExpanderValuesView()
        {
            // Named elements declared in the XAML are null until this generated call has run.
            this.InitializeComponent();
        }
    }
}
