using System.Windows.Controls;
using System.Windows;
using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for MAxis4ExpanderControlView.xaml
    /// </summary>
    public partial class mAxis4ExpanderControlView : UserControl
    {
        /// <summary>
        /// Constructor to initialize the mAxis4ExpanderControlView
        /// </summary>
        public mAxis4ExpanderControlView()
        {
            // Builds the XAML-defined tree; any code touching named controls must come after this
            // call.
            InitializeComponent();
        }
    }
}
