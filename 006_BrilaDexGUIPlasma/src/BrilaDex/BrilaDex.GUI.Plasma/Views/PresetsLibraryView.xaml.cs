using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Shared.Application;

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
          PresetsLibraryModel.setmodel(PLASMA_INSTANCES.sPresetsLibraryModel);
            InitializeComponent();
        }

        #endregion Construction pack
    }
}
