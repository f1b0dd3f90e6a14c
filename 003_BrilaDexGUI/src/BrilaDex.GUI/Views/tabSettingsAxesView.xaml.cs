using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for tabSettingsAxesView.xaml
    /// </summary>
    public partial class tabSettingsAxesView : UserControl
    {

        #region Constructor

        /// <summary>
        /// Primary constructor for Tab
        /// </summary>
        public tabSettingsAxesView()
        {
            // Loading XAML content
            InitializeComponent();

			// Must follow InitializeComponent, which creates PlotView; clears every input binding
			// so mouse and keyboard cannot pan or zoom the plot.
			PlotView.ActualController.UnbindAll();
		}

        #endregion

    } // class
} // namespace
