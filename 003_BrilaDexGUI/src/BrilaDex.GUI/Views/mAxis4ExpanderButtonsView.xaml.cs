/*
 * Backs a WPF user control defined entirely in its paired XAML, adding no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Properties;
using BrilaDex.GUI.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;

namespace BrilaDex.GUI.Views
{
	/// <summary>
	/// Interaction logic for mAxis4ExpanderButtonsView.xaml
	/// </summary>
	public partial class mAxis4ExpanderButtonsView : UserControl
	{
		public mAxis4ExpanderButtonsView()
		{
			// Loads the compiled XAML markup; without this call the control would show nothing.
			this.InitializeComponent();
		}
	}
}
