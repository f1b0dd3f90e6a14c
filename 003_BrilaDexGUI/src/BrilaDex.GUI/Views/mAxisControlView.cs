/*
 * Code-behind for a WPF user control that only builds its XAML-defined content when constructed.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Views
{
	public partial class mAxisControlView : UserControl
    {
		#pragma warning disable 0436

        #region constructor
        public mAxisControlView()
        {
			this.InitializeComponent();
        }
        #endregion
     }
}
