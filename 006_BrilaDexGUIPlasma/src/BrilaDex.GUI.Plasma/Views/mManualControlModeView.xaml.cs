/*
 * Code-behind for a WPF user control whose visual content and bindings come from its XAML; the
 * constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using System.Windows.Threading;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Command;

namespace BrilaDex.GUI.Plasma.Views
{
    public partial class mManualControlModeView : UserControl, System.Windows.Markup.IComponentConnector
    {
        public mManualControlModeView()
        {
            // Must run before any named child element is used, since those fields stay null until
            // the markup is loaded here.
            InitializeComponent();
        }
    }
}
