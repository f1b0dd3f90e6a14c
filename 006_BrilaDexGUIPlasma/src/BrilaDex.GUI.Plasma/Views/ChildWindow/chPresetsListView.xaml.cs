/*
 * Markup-only WPF user control; the constructor just builds the layout declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BrilaDex.GUI.Plasma.Views.ChildWindow
{
    public partial class chPresetsListView : UserControl
    {
        public chPresetsListView()
        {
            // Must run in the constructor, before any named markup element is used.
            InitializeComponent();
        }
    }
}
