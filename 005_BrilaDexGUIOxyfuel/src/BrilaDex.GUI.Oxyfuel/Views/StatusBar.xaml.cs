/*
 * Code-behind for a WPF user control that adds no logic beyond loading its XAML.
 */
using System.Windows.Controls;
using System.Windows;

namespace BrilaDex.GUI.Oxyfuel.Views
{
  public partial class mwStatusBar : System.Windows.Controls.UserControl
  {


    #region Constructors

    public mwStatusBar()
    {
      InitializeComponent();
    }

    #endregion Constructors



  }
}
