/*
 * Code-behind for a WPF window; its constructor only builds the window from its paired XAML
 * markup.
 */
using System.Windows;

namespace BrilaDex.GUI.Oxyfuel.Views.PresetLibraryWindow
{
    /// <summary>
    /// Interaction logic for PresetLibraryWindow.xaml
    /// </summary>
    public partial class PresetLibraryWindow : Window
    {
        public PresetLibraryWindow()
        {
            InitializeComponent();
        }
    }
}
