/*
 * Code-behind for a WPF user control; the constructor loads its XAML markup and adds no behaviour
 * of its own.
 */
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    public partial class mFeedRateView : UserControl, System.Windows.Markup.IComponentConnector
    {
        public mFeedRateView()
        {
            // Builds the element tree from the paired XAML and connects named elements; without
            // this call the control renders empty.
            InitializeComponent();
        }
    }
}
