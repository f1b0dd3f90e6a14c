/*
 * WPF user control code-behind whose constructor loads the layout declared in its XAML file.
 */
using BrilaDex.GUI.ViewModels;
using System.Windows;
using System.Windows.Controls;


namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for dState4InputSignals.xaml
    /// </summary>
    public partial class dState4InputSignals : UserControl
    {
        public dState4InputSignals()
        {
            // Without this call the XAML markup never loads and the control shows nothing.
            this.InitializeComponent();
        }
    }
}
