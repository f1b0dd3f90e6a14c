using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.PresetLibraryWindow
{
    /// <summary>
    /// Description for chPresetListView.
    /// </summary>
    public partial class chPresetListView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the chPresetListView class.
        /// </summary>
        public chPresetListView()
        {
            // Loads the XAML markup; any code that uses its named elements must come after this
            // call.
            InitializeComponent();
        }
    }
}
