using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.ViewModels;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Interaction logic for mPreviewControlView.xaml
    /// </summary>
    public partial class mPreviewControlView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="mPreviewControlView"/> class.
        /// </summary>
        public mPreviewControlView()
        {
            InitializeComponent();
            // hands the preview control to the view model (and MainCore) once it is loaded
            VisualizationUserControl.Loaded += (s, e) => SimpleIoc.Default.GetInstance<PreviewControlViewModel>().VisControlLoadedCommand.Execute(VisualizationUserControl);
        }
    }
}
