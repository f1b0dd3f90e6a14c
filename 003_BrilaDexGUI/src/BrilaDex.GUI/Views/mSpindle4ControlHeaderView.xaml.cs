/*
 * Code-behind for a user control that only loads its XAML-defined content and adds no logic of its
 * own.
 */
namespace BrilaDex.GUI.Views
{
    using System.Windows;
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for mSpindle4ControlHeaderView.xaml
    /// </summary>
    public partial class mSpindle4ControlHeaderView : UserControl
    {
        public mSpindle4ControlHeaderView()
        {
            InitializeComponent();
        }
    }
}
