using System.Windows.Controls;
using BrilaDex.GUI.Shared.ViewModel;
using BrilaDex.GUI.Shared.Helper;

namespace BrilaDex.GUI.Oxyfuel.Views.SettingsWindow
{
  public partial class settingsUserControl : System.Windows.Controls.UserControl
  {

    #region Constructors

    public settingsUserControl()
    {
      InitializeComponent();
    }

    #endregion Constructors


  }
}
