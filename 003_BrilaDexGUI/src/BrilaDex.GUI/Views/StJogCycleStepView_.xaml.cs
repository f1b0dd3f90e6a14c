/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// StadartViews
    /// </summary>
    public partial class StJogCycleStepView : UserControl
    {
        public StJogCycleStepView()
        {
            InitializeComponent();
        }
    }
}
