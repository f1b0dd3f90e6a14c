/*
 * Code-behind for a WPF window; constructing it loads the window's layout from XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.Views
{
  public partial class SimulationSettingsWindow : System.Windows.Window
  {



    #region Constructors

    public SimulationSettingsWindow()
    {
      InitializeComponent();
    }

    #endregion Constructors



  }
}
