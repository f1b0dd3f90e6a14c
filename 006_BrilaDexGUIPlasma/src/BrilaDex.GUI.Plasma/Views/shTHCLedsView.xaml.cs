/*
 * Code-behind for a WPF user control that loads its markup, then publishes its resources
 * application-wide.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for shTHCLedsView.xaml
    /// </summary>
    public partial class shTHCLedsView : UserControl
    {
        public shTHCLedsView()
        {
            InitializeComponent();

            Application.Current.Resources.MergedDictionaries.Add(Resources);
            // Merging must come first; otherwise swapping in the application dictionary would drop
            // this control's own resources.
            Resources = Application.Current.Resources;
        }
    }
}
