/*
 * Code-behind for a WPF user control; its constructor loads the XAML markup and defines no extra
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using System.Windows.Threading;

namespace BrilaDex.GUI.Plasma.Views
{
    public partial class mWPCuttingButtonsView : UserControl, System.Windows.Markup.IComponentConnector
    {
        public mWPCuttingButtonsView()
        {
            // Loads the paired XAML and hooks up its named elements; the control shows nothing
            // until this runs.
            InitializeComponent();
        }
    }
}
