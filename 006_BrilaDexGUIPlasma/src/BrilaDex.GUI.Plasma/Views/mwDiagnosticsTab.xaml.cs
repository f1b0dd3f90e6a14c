/*
 * Code-behind that loads a user control's XAML, then gives it the application's resources and a
 * SimpleIoc-resolved main window view model.
 */
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Interaction logic for mwDiagnosticsTab.xaml
    /// </summary>
    public partial class mwDiagnosticsTab : UserControl
    {
        public mwDiagnosticsTab()
        {
            InitializeComponent();
            // Assigning this after InitializeComponent replaces any resources the control's own
            // XAML declared.
            Resources = Application.Current.Resources;

            DataContext = SimpleIoc.Default.GetInstance<MainWindowViewModel>();
        }
    }
}
