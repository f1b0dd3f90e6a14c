/*
 * Code-behind for a WPF user control; its only logic is loading the control's XAML layout.
 */
using System.Windows.Controls;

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
