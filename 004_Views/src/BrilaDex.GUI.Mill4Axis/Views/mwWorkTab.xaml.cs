using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Mill4Axis.Views
{
	/// <summary>
	/// Interaction logic for mwWorkTab.xaml
	/// </summary>
	public partial class mwWorkTab : UserControl
	{
		public mwWorkTab()
		{
			// Loads the XAML markup; without this call the control renders empty and named
			// elements stay null.
			this.InitializeComponent();
		}
	}
}
