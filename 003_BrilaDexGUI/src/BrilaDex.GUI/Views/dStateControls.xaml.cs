/*
 * Code-behind of a WPF user control whose construction loads its layout from the paired XAML.
 */
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for dStateControls.xaml
    /// </summary>
    public partial class dStateControls : UserControl
    {
        public dStateControls()
        {
            // Builds the elements declared in the XAML; they do not exist until this call runs.
            InitializeComponent();
        }
    }
}
