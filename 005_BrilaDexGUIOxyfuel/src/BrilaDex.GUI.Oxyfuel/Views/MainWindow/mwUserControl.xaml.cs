/*
 * Main-window control that stores itself in the main view model's static member, then loads its
 * XAML.
 */
using mwViewModel = BrilaDex.GUI.Oxyfuel.ViewModels.OxyMainWindowViewModel;
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
	public partial class mwUserControl : System.Windows.Controls.UserControl
	{

		public mwUserControl()
		{
			// Static, so each new instance replaces the previous one.
			mwViewModel._windowReference = this;
			InitializeComponent();
		}
	}
}
