/*
 * WPF window code-behind whose constructor only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for ToolTableView.xaml
    /// </summary>
    public partial class ToolTableView : Window
    {
        public ToolTableView()
        {
            // Named elements from the XAML stay null until this runs.
            InitializeComponent();
        }
    }
}
