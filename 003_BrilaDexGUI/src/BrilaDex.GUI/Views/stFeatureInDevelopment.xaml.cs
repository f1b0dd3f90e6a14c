/*
 * WPF user control code-behind; constructing it builds the element tree declared in its XAML
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stFeatureInDevelopment.xaml
    /// </summary>
    public partial class stFeatureInDevelopment : UserControl
    {
        public stFeatureInDevelopment()
        {
            InitializeComponent();
        }
    }
}
