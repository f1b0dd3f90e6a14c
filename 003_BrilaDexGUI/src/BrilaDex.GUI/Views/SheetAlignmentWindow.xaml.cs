/*
 * Code-behind for a WPF window whose constructor just loads the layout declared in its XAML.
 */
using System.Windows;

namespace BrilaDex.GUI.Views
{
    public partial class SheetAlignmentWindow : Window
    {
        public SheetAlignmentWindow()
        {
            InitializeComponent();
        }
    }
}
