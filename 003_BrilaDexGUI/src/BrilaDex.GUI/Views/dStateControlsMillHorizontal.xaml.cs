/*
 * Code-behind of a second WPF user control, whose constructor builds its visual tree from its
 * paired XAML markup.
 */
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for dStateControlsMillHorizontal.xaml
    /// </summary>
    public partial class dStateControlsMillHorizontal : UserControl
    {
        public dStateControlsMillHorizontal()
        {
            // Parses the XAML and creates the control's child elements.
            InitializeComponent();
        }
    }
}
