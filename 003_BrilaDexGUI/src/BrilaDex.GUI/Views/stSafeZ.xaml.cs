/*
 * Code-behind for a WPF user control; constructing it only loads the layout declared in the
 * matching XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stSafeZ.xaml
    /// </summary>
    public partial class stSafeZ : UserControl
    {
        #region Public Constructors

        public stSafeZ()
        {
            
            InitializeComponent();
        }

        #endregion
    }
}
