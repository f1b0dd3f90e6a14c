/*
 * WPF user control whose code-behind only loads its XAML layout; any behavior comes from the
 * markup or its bindings.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Логика взаимодействия для SettingsPlasmaView.xaml
    /// </summary>
    public partial class tabSettingsPlasmaView : UserControl
    {
        #region Constructors

        public tabSettingsPlasmaView()
        {
            // Generated from the XAML; loads and connects the markup-declared elements.
            InitializeComponent();
        }

        #endregion
    }
}
