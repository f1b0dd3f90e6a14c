/*
 * Code-behind for a user control whose constructor only builds its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stDataUpdating.xaml
    /// </summary>
    public partial class stDataUpdating : UserControl
    {
        public stDataUpdating()
        {
            InitializeComponent();
        }
    }
}
