using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using GalaSoft.MvvmLight.Messaging;
using BrilaDex.GUI.Messages;
using BrilaDex.GUI.ViewModel;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Control interaction logic
    /// </summary>
    public partial class mProbingControlView : UserControl
    {
        public mProbingControlView()
        {
            this.InitializeComponent();
        }
    }
}
