/*
 * WPF user control code-behind that adds no logic beyond loading its XAML layout.
 */
using BrilaDex.GUI.ViewModels;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for tabSettingsVisualView.xaml
    /// </summary>
    public partial class tabSettingsVisualView : UserControl
    {
        public tabSettingsVisualView()
        {
            // This must stay the first step, before any code that touches elements declared in
            // markup.
            InitializeComponent();
        }
    }
}
