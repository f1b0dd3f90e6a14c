/*
 * Code-behind for a WPF user control that builds its element tree from XAML markup.
 */
using System.Windows.Controls;
using System.Windows;

namespace BrilaDex.GUI.Mill4Axis.Views
{
  // Interaktionslogik für m4AxesControlView.xaml
  public partial class m4AxesControlView : UserControl
  {
    public m4AxesControlView()
    {
      InitializeComponent();

    }
  }
}
