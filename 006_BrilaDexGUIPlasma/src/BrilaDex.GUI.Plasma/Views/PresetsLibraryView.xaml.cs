using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using BrilaDex.GUI.Plasma.Models;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    ///     Interaction logic for PresetsLibraryView.xaml
    /// </summary>
    public partial class PresetsLibraryView : Window
    {
        #region Construction pack

        /// <summary>
        ///     Initializes a new instance of the PresetsLibraryView class
        /// </summary>
        public PresetsLibraryView()
        {
#if PRESETS_LIBRARY_MODEL // another product's preset library model (PresetsLibraryModel, PLASMA_INSTANCES): left out of the build
          PresetsLibraryModel.setmodel(PLASMA_INSTANCES.sPresetsLibraryModel);
#endif
            InitializeComponent();
        }

        #endregion Construction pack
    }
}
