/*
 * WPF user control built in three steps: PrepareView on itself, XAML content built by
 * InitializeComponent, then resources taken from the application.
 */
using System.Windows.Controls;
using System.Windows;
using System.Xml.Serialization;
using System.IO.Ports;
using System.Windows.Markup;
using System.Runtime.CompilerServices;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Логика взаимодействия для mCutParamsTab.xaml
    /// </summary>
    public partial class mCutParamsTab : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public mCutParamsTab()
        {
            PrepareView(this);
            InitializeComponent();
            // Set last, overriding any dictionary the XAML loaded.
            Resources = Application.Current.Resources;
        }
    }
}
