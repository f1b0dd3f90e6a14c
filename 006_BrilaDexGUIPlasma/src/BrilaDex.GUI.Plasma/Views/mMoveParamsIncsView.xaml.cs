using System.Windows.Controls;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    ///     Interaction logic for mMoveParamsIncsView.xaml
    /// </summary>
    public partial class mMoveParamsIncsView : UserControl
    {
        #region Construction pack

        /// <summary>
        ///     Initializes a new instance of the mMoveParamsIncsView class
        /// </summary>
        public mMoveParamsIncsView()
        {
            // Loads the XAML markup; named controls are null before this call, so code using them
            // must follow it.
            InitializeComponent();
            
        }



        #endregion Construction pack
      }
}
