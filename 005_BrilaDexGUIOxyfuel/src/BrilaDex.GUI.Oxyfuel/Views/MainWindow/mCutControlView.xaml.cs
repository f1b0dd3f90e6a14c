/*
 * WPF control code-behind; all visible content comes from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
    public partial class mCutControlView : UserControl
    {
        public mCutControlView()
        {
            // Builds the XAML-declared elements; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
