/*
 * WPF window with no logic of its own; the constructor only loads its XAML-defined layout.
 */
using System.Windows;

namespace BrilaDex.GUI.Oxyfuel.Views.PresetLibraryWindow
{
	public partial class chPresetApplyForEachWindow : Window
	{
		public chPresetApplyForEachWindow()
		{
			InitializeComponent();
		}
	}
}
