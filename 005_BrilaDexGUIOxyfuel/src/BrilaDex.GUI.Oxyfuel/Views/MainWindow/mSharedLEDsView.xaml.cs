/*
 * WPF control that registers itself with its view model, then loads its XAML.
 */
using BrilaDex.GUI.Oxyfuel.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
	public partial class mSharedLEDsView : System.Windows.Controls.UserControl
	{

		public mSharedLEDsView()
		{
			mSharedLEDsViewModel._windowReference = this;
			InitializeComponent();
		}
	}
}
