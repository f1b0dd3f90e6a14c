/*
 * Builds the main window from its XAML, then announces it through the MVVM Light messenger.
 */
using System.ServiceModel;
using System.Threading;
using System.Windows;
using BrilaDex.GUI.Core;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using BrilaDex.GUI.Views;
using System.IO.MemoryMappedFiles;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        public MainWindow()
        {
            Thread.Sleep(200);
            InitializeComponent();

            // Reaches only recipients registered with MainCoreToken; the window is the sender and
            // the text is empty.
            Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.NotificationMessage(this, ""), BrilaDex.GUI.Core.MainCore.MainCoreToken);
        }

    }
}
