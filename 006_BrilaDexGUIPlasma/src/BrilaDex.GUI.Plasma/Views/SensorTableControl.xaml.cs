/*
 * WPF user control whose code-behind only loads the layout and bindings declared in its XAML
 * markup.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for SensorTableControl.xaml
    /// </summary>
    public partial class stShadedControl : UserControl
    {
        #region Constructors

        public stShadedControl()
        {
            // Named elements from the markup stay null until this call builds them.
            InitializeComponent();
        }

        #endregion
    }
}
