using System.Windows;
using System.Windows.Controls;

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
        }
    }
}
