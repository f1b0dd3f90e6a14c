using GalaSoft.MvvmLight;

namespace BrilaDex.GUI.ViewModels
{
  public partial class GeneralFeaturesViewModel : ViewModelBase
  {
    /// <summary>
    /// is RROMotor available, which means it has been initialized (=&gt; RROReferenceRecorder had been loaded (TerminologyXml)).
    /// </summary>
    public bool RROEnabled
    {
      get { return Settings.Properties.Settings.Default.RROReferenceRecorder.IsAvailable; }
    }

    /// <summary>
    /// returns whether CachingEnabled in featureset is enabled, or not. (Settings.Default.caching)
    /// </summary>
    public bool CachingEnabled { get { return Settings.Properties.Settings.Default.caching.IsEnabled; }}

    /// <summary>
    /// returns whether TubeDiamEnabled in featureset is enabled, or not. (Settings.Default.tubeDiamReference)
    /// </summary>
    public bool TubeDiamEnabled { get { return Settings.Properties.Settings.Default.tubeDiamReference.IsEnabled; }}

    /// <summary>
    /// notifies that all properties have changed.
    /// </summary>
    internal void RefreshAll()
    {
      RaisePropertyChanged(string.Empty);
    }
  }
}
