/*
 * Code-behind for a WPF header control that takes all of its content from XAML, with construction
 * as its only behavior.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace BrilaDex.GUI.Views
{
	/// <summary>
	/// Interaction logic for mManual4ControlHeaderView.xaml
	/// </summary>
	public partial class mManual4ControlHeaderView : UserControl, IComponentConnector
	{
		public mManual4ControlHeaderView()
		{
			// Builds the visual tree from the XAML; removing this call leaves the control empty,
			// and any code added that uses named elements belongs after it.
			this.InitializeComponent();
		}
	}
}
