/*
 * WPF user control code-behind; constructing it builds the visual content defined in its XAML
 * markup.
 */
using BrilaDex.GUI.ViewModels;
using System.Windows;
using System.Windows.Controls;


namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for dStateCoordinates.xaml
    /// </summary>
    public partial class dStateCoordinates : UserControl
    {
        public dStateCoordinates()
        {
            // Skipping this leaves the control without any of its XAML-declared elements.
            this.InitializeComponent();
        }
    }
}
