using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for stSpindleStepDir.xaml
    /// </summary>
    public partial class stSpindleStepDir : UserControl
    {
        #region Constructor

        /// <summary>
        /// Builds the control from its XAML only; no input handling is set up here.
        /// </summary>
        public stSpindleStepDir()
        {
            // Loading XAML content
            InitializeComponent();            
        }

        #endregion

    } // class
} // namespace
