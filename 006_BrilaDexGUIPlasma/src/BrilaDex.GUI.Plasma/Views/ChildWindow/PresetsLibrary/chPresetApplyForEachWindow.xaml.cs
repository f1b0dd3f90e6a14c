using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.Plasma.Helpers;

namespace BrilaDex.GUI.Plasma.Views.ChildWindow.PresetsLibrary
{
	/// <summary> Окно "Применить изменения для каждого пресета" </summary>
	public partial class chPresetApplyForEachWindow
	{
		public chPresetApplyForEachWindow()
		{
			InitializeComponent();
			this.MouseLeftButtonDown += chFormatting.DragHelper.dragMoveHandler;
		}
	}
}
