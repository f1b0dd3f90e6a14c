/*
 * Registers this preset-selection control with its view model before its XAML loads.
 */
using System.Windows;
using BrilaDex.GUI.Oxyfuel.ViewModels;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
	public partial class mSharedPresetSelectionView : System.Windows.Controls.UserControl
	{

		public mSharedPresetSelectionView()
		{
			// Set before InitializeComponent so code run during XAML loading can already reach
			// this control.
			mSharedPresetSelectionViewModel._windowReference = this;
			InitializeComponent();
		}
	}
}
