/*
 * Code-behind for a WPF user control whose constructor calls SetNetworkData and then loads its
 * XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stServerNotAvailable.xaml
    /// </summary>
    public partial class stServerNotAvailable : UserControl
    {
        public stServerNotAvailable()
        {
            // Called before InitializeComponent, so XAML-named elements are not yet created here.
            SetNetworkData();
            
            InitializeComponent();
        }
        
    }
}
