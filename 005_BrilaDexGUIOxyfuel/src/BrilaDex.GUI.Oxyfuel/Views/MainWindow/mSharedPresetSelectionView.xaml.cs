using System.Windows;
using mSharedPresetSelectionViewModel = BrilaDex.GUI.Oxyfuel.ViewModels.OxyMainWindowViewModel;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
	public partial class mSharedPresetSelectionView : System.Windows.Controls.UserControl
	{

		public mSharedPresetSelectionView()
		{
			// The alias is OxyMainWindowViewModel, so mwUserControl sets this same static field
			// too; whichever was constructed last wins.
			mSharedPresetSelectionViewModel._windowReference = this;
			InitializeComponent();
		}
	}
}
