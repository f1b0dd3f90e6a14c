/*
 * Code-behind for a WPF user control whose only logic builds the control from its paired XAML
 * markup.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
    /// <summary>
    /// Логика взаимодействия для CutParamsTabView.xaml
    /// </summary>
    public partial class CutParamsTabView : UserControl
    {
        public CutParamsTabView()
        {
            InitializeComponent();
        }
    }
}
