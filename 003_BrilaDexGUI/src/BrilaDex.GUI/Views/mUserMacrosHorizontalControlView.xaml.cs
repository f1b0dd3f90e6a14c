/*
 * Code-behind of a WPF user control that adds no behaviour; everything it shows is declared in the
 * matching XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Messages;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// User macro control interaction logic
    /// </summary>
    public partial class mUserMacrosHorizontalControlView : UserControl
    {
        public mUserMacrosHorizontalControlView()
        {
            // Must run first so the XAML content exists.
            this.InitializeComponent();
        }
    }
}
