using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Mill4Axis.Views
{
	/// <summary>
	/// Interaction logic for settingsUserControl.xaml
	/// </summary>
	public partial class settingsUserControl : UserControl
	{
		public settingsUserControl()
		{
			// Builds the visual tree from the XAML; any code using named elements must run after
			// this.
			this.InitializeComponent();
		}
	}
}
