/*
 * WPF user control code-behind whose constructor loads the layout declared in its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stDeviceLicenseInfo.xaml
    /// </summary>
    public partial class stDeviceLicenseInfo : UserControl
    {
        public stDeviceLicenseInfo()
        {
            InitializeComponent();
        }
    }
}
