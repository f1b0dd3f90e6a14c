/*
 * WPF user control code-behind that only loads its XAML layout and adds no behavior.
 */
using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for ttToolChangeModeView.xaml
    /// </summary>
    public partial class ttToolChangeModeView : UserControl
    {
        public ttToolChangeModeView()
        {
            // Must run before any named XAML element is used.
            InitializeComponent();
        }
    }
}
