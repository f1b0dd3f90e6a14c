using BrilaDex.GUI.Oxyfuel.BackendCommunication;
using BrilaDex.GUI.Oxyfuel.BackendCommunication.Base;
using BrilaDex.GUI.Oxyfuel.BackendCommunication.Base.Interfaces;
using BrilaDex.GUI.Oxyfuel.BackendCommunication.Oxyfuel;
using BrilaDex.GUI.Oxyfuel.Codegen;
using BrilaDex.GUI.Oxyfuel.Codegen.Oxyfuel;
using BrilaDex.GUI.Shared.Services;
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
	public partial class mwUserControl : System.Windows.Controls.UserControl
	{

		public mwUserControl()
		{
			mwViewModel._windowReference = this;
			InitializeComponent();
		}
	}
}
