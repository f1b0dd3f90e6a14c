using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.Shared.DataPacket;
using BrilaDex.GUI.Shared.Helper;
using BrilaDex.GUI.Shared.Model;
using BrilaDex.GUI.Shared.ViewModel;
using FloatConverter = BrilaDex.GUI.Shared.Helper.FloatConverter;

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
