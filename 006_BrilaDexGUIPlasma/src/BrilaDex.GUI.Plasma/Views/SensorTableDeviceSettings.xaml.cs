/*
 * WPF user control whose code-behind only builds the visual tree declared in its XAML markup.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for SensorTableDeviceSettings.xaml
    /// </summary>
    public partial class stTHCDeviceSettings : UserControl
    {
        #region Constructors

        public stTHCDeviceSettings()
        {
            // Must run first in the constructor, before anything touches markup-declared elements.
            InitializeComponent();
        }

        #endregion
    }
}
