using System;
using System.Windows;

namespace BrilaDex.GUI.SplashScreen
{
    /// <summary>
    /// Splash screen shown while the application starts.
    /// </summary>
    public partial class SplashScreenWindow : Window
    {
        public SplashScreenWindow()
        {
            InitializeComponent();
            EventHandler<string> showMessage = (s, message) => Dispatcher.BeginInvoke(new Action(() => StatusText.Text = message));
            DependencyMessageListner.Instance.MessageReceived += showMessage;
            Closed += (s, e) => DependencyMessageListner.Instance.MessageReceived -= showMessage;
        }
    }
}
