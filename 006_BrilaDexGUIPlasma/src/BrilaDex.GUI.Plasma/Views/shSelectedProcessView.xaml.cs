/*
 * Code-behind for a WPF user control whose constructor only builds its markup-defined content
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for shSelectedProcessView.xaml
    /// </summary>
    public partial class shSelectedProcessView : UserControl
    {
        public shSelectedProcessView()
        {
            this.InitializeComponent();
        }
    }
}
