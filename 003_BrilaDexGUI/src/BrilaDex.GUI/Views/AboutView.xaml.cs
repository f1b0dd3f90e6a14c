using System;
using System.Diagnostics;
using System.Reflection;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    ///     Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView
    {
         public AboutView()
        {
            InitializeComponent();

            Loaded += delegate
            {
                var dpiScale = (System.Windows.Media.ScaleTransform)HelperMethods.GetDPIScale(this);

                // Example: ScaleX 1.5 turns width 400 into 600.
                Width = Width * dpiScale.ScaleX;
                Height = Height * dpiScale.ScaleY;

                var dictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
                var copyright = dictionary["Copyright"] as string;

                VersionNumber.Text = "v" + Assembly.GetExecutingAssembly().GetName().Version;
                VersionNumber.ToolTip = "build " + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
                // The localized string needs its own {0} for the year; only the fallback has "{0}"
                // appended.
                CompanyName.Text = string.Format(copyright ?? Shared.Properties.Resources.Copyright + "{0}", DateTime.Now.Year);
            };
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled stops further navigation handling of the link.
            e.Handled = true;
        }
    }
}
