using System.Windows.Controls;
using System.Windows;
using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for mHomingMachineLimitsView.xaml
    /// </summary>
    public partial class mHomingMachineLimitsView : UserControl
    {
        /// <summary>
        /// Constructor to initialize the mHomingMachineLimitsView
        /// </summary>
        public mHomingMachineLimitsView()
        {
            // InitializeComponent is generated from the XAML markup; without this call the control
            // shows nothing.
            InitializeComponent();
        }
    }
}
