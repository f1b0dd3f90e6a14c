namespace BrilaDex.GUI.Models {
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using static VisualizationControl.VisualizationUserControl;

  /// <summary>
  ///   A visualization quality variant settings class
  /// </summary>
  public partial class VisualizationQualityVariant : INotifyPropertyChanged {
    private VisualizationQuality _visualizationQuality;

    private string _friendlyName;

    /// <summary>
    ///   Gets or sets the visualization quality.
    /// </summary>
    /// <value>
    ///   The visualization quality.
    /// </value>
    public VisualizationQuality VisualizationQuality {
      get {
        return _visualizationQuality;
      }
      set {
        _visualizationQuality = value;
        OnPropertyChanged(GetString(32846));
      }
    }

    /// <summary>
    ///   Gets or sets the name of the friendly.
    /// </summary>
    /// <value>
    ///   The name of the friendly.
    /// </value>
    public string FriendlyName {
      get {
        return _friendlyName;
      }
      set {
        _friendlyName = value;
        OnPropertyChanged(GetString(133448));
      }
    }

    /// <summary>
    ///   Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    ///   Initializes a new instance of the <see cref="VisualizationQualityVariant" /> class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public VisualizationQualityVariant() {
      InitializeRuntime();
      AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)this);
    }

    /// <summary>
    ///   The events for changed properties
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [BrilaDex.GUI.Annotations.NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged(string propertyName) {
      PropertyChangedEventHandler a0;
      a0 = this.PropertyChanged;
      if (a0 != null) {
        a0(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetString(int id) {
      return (string)MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(id);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void InitializeRuntime() {
      GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.GFMEJENLBJHOHHCPBAGPOKHPLIAHCMCKJIIC();
    }
  }
}
