/*
 * Code-behind for the diagnostics tab; construction loads the tab's layout from XAML markup.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Mill4Axis.Views
{
  /// <summary>
  /// Interaktionslogik für mwDiagnosticsTab.xaml
  /// </summary>
  public partial class mwDiagnosticsTab : UserControl
  {
    public mwDiagnosticsTab()
    {
      InitializeComponent();
    }
  }
}
