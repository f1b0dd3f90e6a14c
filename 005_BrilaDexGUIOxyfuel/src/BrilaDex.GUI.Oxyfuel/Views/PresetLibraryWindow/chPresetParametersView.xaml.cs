using System.Windows.Controls;
using System.Windows;

namespace BrilaDex.GUI.Oxyfuel.Views.PresetLibraryWindow
{
    /// <summary>
    /// Description for chPresetParametersView.
    /// </summary>
    public partial class chPresetParametersView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the chPresetParametersView class.
        /// </summary>
        public chPresetParametersView()
        {
            // Builds the control from its XAML; named child elements are null until this call
            // runs.
            InitializeComponent();
        }
    }
}
