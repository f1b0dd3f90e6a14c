/*
 * WPF user control whose constructor only loads its XAML-defined content, with no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;


using System.Timers;
using System.Windows.Media.Animation;     // Storyboard
using System.Collections.ObjectModel;     //ObservableCollection

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for mManualControlView.xaml
    /// </summary>
    public partial class mManualControlView : UserControl
    {
        public mManualControlView()
        {
            // Builds the control from its XAML; named elements stay null until this returns.
            InitializeComponent();
        }
    }
}
