using System.Windows;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    ///     Interaction logic for SimulationSettingsWindow.xaml
    /// </summary>
    public partial class SimulationSettingsWindow : Window
    {
        #region Construction pack

        /// <summary>
        ///     Initializes a new instance of the SimulationSettingsWindow class
        /// </summary>
        public SimulationSettingsWindow()
        {
            // Builds the window from its XAML; named elements stay null until this call, so it
            // must come first.
            InitializeComponent();
        }

        #endregion Construction pack
    }
}
