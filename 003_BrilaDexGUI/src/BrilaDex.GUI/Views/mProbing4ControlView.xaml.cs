/*
 * WPF user control code-behind with no logic of its own; its content comes from the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Messages;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Control interaction logic
    /// </summary>
    public partial class mProbing4ControlView : UserControl
    {
        public mProbing4ControlView()
        {
            // Loads the elements declared in the XAML so they exist before any use.
            this.InitializeComponent();
        }
    }
}
