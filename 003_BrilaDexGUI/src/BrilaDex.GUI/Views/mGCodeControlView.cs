/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Interop;

using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MessageBox = System.Windows.MessageBox;

namespace BrilaDex.GUI.Views
{
	public partial class mGCodeControlView : UserControl
	{
		#pragma warning disable 0436

		#region constructor
		public mGCodeControlView()
        {
				// InitializeComponent comes from the XAML half of this partial class; without this
				// call the control would appear empty.
				this.InitializeComponent();
        }
		#endregion
	}
}
