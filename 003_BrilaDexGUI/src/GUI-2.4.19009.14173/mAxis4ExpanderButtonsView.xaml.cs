using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Properties;
using BrilaDex.GUI.SupportClasses;
using BrilaDex.GUI.SupportClasses.RecipePropertyGridEditors;
using BrilaDex.GUI.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using BrilaDex.Shared.Definition;

namespace BrilaDex.GUI.Views
{
	/// <summary>
	/// Interaction logic for mAxis4ExpanderButtonsView.xaml
	/// </summary>
	public partial class mAxis4ExpanderButtonsView : UserControl
	{
		public mAxis4ExpanderButtonsView()
		{
			this.InitializeComponent();
		}
	}
}
