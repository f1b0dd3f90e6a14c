/*
 * Code-behind of a WPF user control that only loads its XAML; the fully qualified base type is the
 * same UserControl the other views use.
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
    public partial class mUserMacrosVerticalControlView : System.Windows.Controls.UserControl
    {
        public mUserMacrosVerticalControlView()
        {
            // Creates the elements declared in the markup.
            this.InitializeComponent();
        }
    }
}
