/*
 * Code-behind for a WPF user control whose constructor loads its content from XAML.
 */
using System.Windows.Controls;

namespace BrilaDex.GUI.Mill4Axis.Views
{
  /// <summary>
  /// Interaktionslogik für mwUserControl.xaml
  /// </summary>
  public partial class mwUserControl : UserControl
  {
    public mwUserControl()
    {
      InitializeComponent();
    }
  }
}
