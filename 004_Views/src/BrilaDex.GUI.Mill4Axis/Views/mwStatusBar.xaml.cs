using System.Windows.Controls;
using System.Windows;

namespace BrilaDex.GUI.Mill4Axis.Views
{
  /// <summary>
  /// Interaction logic for mwStatusBar.xaml
  /// </summary>
  public partial class mwStatusBar : UserControl
  {
    public mwStatusBar()
    {
      // Loads the status bar markup; code touching named elements must follow this.
      InitializeComponent();
    }


  }
}
