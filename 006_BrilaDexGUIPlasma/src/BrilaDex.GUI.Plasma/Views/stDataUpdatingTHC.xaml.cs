/*
 * Code-behind for a WPF user control; its constructor does nothing beyond building the visual tree
 * declared in markup.
 */
using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.Shared.Views;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for stDataUpdatingTHC.xaml
    /// </summary>
    public partial class stDataUpdatingTHC : UserControl
    {
        public stDataUpdatingTHC()
        {
            this.InitializeComponent();
        }
    }
}
