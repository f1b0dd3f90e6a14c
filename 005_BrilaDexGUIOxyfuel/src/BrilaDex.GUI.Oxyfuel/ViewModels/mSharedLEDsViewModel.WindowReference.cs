using System.Windows.Controls;

#nullable enable
namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
  public partial class mSharedLEDsViewModel
  {
    /// <summary>
    /// The LEDs view last created (mSharedLEDsView sets it).
    /// </summary>
    internal static UserControl? _windowReference;
  }
}
