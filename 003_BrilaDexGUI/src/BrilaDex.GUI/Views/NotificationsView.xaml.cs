/*
 * Code-behind for the notifications view; it only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    public partial class NotificationsView
    {
        public NotificationsView()
        {
            InitializeComponent();
        }
    }
}
