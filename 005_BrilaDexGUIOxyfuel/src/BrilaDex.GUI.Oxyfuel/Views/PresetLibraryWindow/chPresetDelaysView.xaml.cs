/*
 * WPF user control whose constructor only builds its XAML-defined content, with no added
 * behaviour.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.PresetLibraryWindow
{
	public partial class chPresetDelaysView : UserControl
	{
		public chPresetDelaysView()
		{
			InitializeComponent();
		}
	}
}
