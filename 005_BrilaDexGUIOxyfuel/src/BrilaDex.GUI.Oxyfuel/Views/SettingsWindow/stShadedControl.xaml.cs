/*
 * Code-behind for a WPF user control with no logic beyond loading its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.SettingsWindow
{
    /// <summary>
    /// Interaction logic for stShadedControl.xaml
    /// </summary>
    public partial class stShadedControl : UserControl
    {
        public stShadedControl()
        {
            // Creates the elements declared in the XAML; without it the control stays empty.
            InitializeComponent();
        }
    }
}
