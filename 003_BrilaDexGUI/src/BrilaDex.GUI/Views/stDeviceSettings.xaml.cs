/*
 * When loaded while visible, the control focuses the element given by its DefaultFocusedElement
 * attached property.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Helpers;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stDeviceSettings.xaml
    /// </summary>
    public partial class stDeviceSettings : UserControl
    {
        public stDeviceSettings()
        {
            InitializeComponent();
        }

        private void SwShSrvDeviceSettings_Loaded(object sender, RoutedEventArgs e)
        {
            // Hidden or collapsed controls leave keyboard focus where it is.
            if (this.Visibility != Visibility.Visible)
            {
                return;
            }

            // A null or non-FrameworkElement value makes the as-cast yield null, so nothing is
            // focused.
            var defaultFocusedElement =
                AttachedProperties.GetDefaultFocusedElement(this) as FrameworkElement;
            if (defaultFocusedElement != null)
            {
                defaultFocusedElement.Focus();
            }
        }
    }
}
