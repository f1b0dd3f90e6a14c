using System.Windows.Controls;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
  /// <summary>
  /// The preset selection panel's own reference, apart from the main view's: the panel binds to OxyMainWindowViewModel.
  /// </summary>
  internal static class mSharedPresetSelectionViewModel
  {
    /// <summary>
    /// The preset selection view last created (mSharedPresetSelectionView sets it).
    /// </summary>
    internal static UserControl _windowReference;
  }
}
