/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.SettingsWindow
{
    public partial class tabSettingsOxyfuelView : UserControl
    {
        public tabSettingsOxyfuelView()
        {
            InitializeComponent();
        }
    }
}
