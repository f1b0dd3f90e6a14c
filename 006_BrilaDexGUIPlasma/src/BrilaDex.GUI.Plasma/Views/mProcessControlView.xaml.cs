/*
 * Loads a WPF user control's XAML, then points its resources at the application's shared
 * dictionary.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for mProcessControlView.xaml
    /// </summary>
    public partial class mProcessControlView : UserControl
    {
        public mProcessControlView()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this dictionary replaces whatever resource
            // dictionary the XAML set.
            this.Resources = Application.Current.Resources;

        }
    }
}
