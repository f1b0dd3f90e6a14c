using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Mill4Axis.Views
{
	/// <summary>
	/// Interaction logic for stShadedControl.xaml
	/// </summary>
	public partial class stShadedControl : UserControl
	{
		public stShadedControl()
		{
			// Must run first in the constructor, since it creates the child elements declared in
			// the XAML.
			this.InitializeComponent();
		}
	}
}
