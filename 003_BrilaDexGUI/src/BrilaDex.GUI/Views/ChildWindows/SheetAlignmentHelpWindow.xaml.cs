using System.Windows;

namespace BrilaDex.GUI.Views.ChildWindows
{
    /// <summary>
    /// Help on the two-point sheet alignment, shown beside the window it was opened from.
    /// </summary>
    public partial class SheetAlignmentHelpWindow : Window
    {
        public SheetAlignmentHelpWindow(Window owner)
        {
            InitializeComponent();
            Owner = owner;
            Show();
        }
    }
}
