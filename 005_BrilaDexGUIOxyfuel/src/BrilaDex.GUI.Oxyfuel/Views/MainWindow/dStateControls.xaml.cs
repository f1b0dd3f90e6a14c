/*
 * Backs a WPF user control for diagnostic state controls: a G-code entry box with an enter button,
 * a modal-state text box, and toggle buttons for ignition, preheat, torch, regulation and
 * capacity, with text labels for ignition and preheat. It uses the same load sequence as the
 * four-axis coordinate control: a static setup call, a per-instance call, then a single markup
 * load, during which Connect stores each named element by its connection ID.
 */
namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
  using System;
  using System.Windows.Controls;
  using System.CodeDom.Compiler;
  using System.Windows.Markup;
  using System.Diagnostics;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Interaction logic for dStateControls.xaml
  /// </summary>
  public partial class dStateControls : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
  {

    /// <summary>
    /// Connection ID 1. The fields below take IDs 2 to 13 in markup order and stay null until
    /// InitializeComponent has loaded the markup.
    /// </summary>
    internal System.Windows.Controls.Grid gdDiagStateControls;

    internal System.Windows.Controls.Grid gdGCodeToEnter;

    internal System.Windows.Controls.AutoCompleteBox tbGCodeToEnter;

    internal System.Windows.Controls.Button btnEnterGCode;

    internal System.Windows.Controls.TextBox tbModalState;

    internal System.Windows.Controls.Grid gdTorch;

    /// <summary>
    /// Each label comes just before its toggle: lbSetIgnitionButton (ID 7) before
    /// btnDiagSetIgnitionToggle (ID 8), and lbSetPreheatButton (ID 9) before
    /// btnDiagSetPreheatToggle (ID 10).
    /// </summary>
    internal System.Windows.Controls.TextBlock lbSetIgnitionButton;

    internal System.Windows.Controls.Primitives.ToggleButton btnDiagSetIgnitionToggle;

    internal System.Windows.Controls.TextBlock lbSetPreheatButton;

    internal System.Windows.Controls.Primitives.ToggleButton btnDiagSetPreheatToggle;

    internal System.Windows.Controls.Primitives.ToggleButton btnDiagTorchToggle;

    internal System.Windows.Controls.Primitives.ToggleButton btnDiagRegulationToggle;

    internal System.Windows.Controls.Primitives.ToggleButton btnDiagSetCapacityToggle;

    /// <summary>
    /// Guards InitializeComponent so the markup is loaded into this instance at most once.
    /// </summary>
    private bool _contentLoaded;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public dStateControls()
    {
      InitializeRuntime();
      AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
      // This call must come last, because the element fields are still null until it runs.
      InitializeComponent();
    }

    /// <summary>
    /// Loads the markup from the relative URI given by GetResourceString(3134), setting the flag
    /// first so that any later call returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining), GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
      {
        return;
      }
      this._contentLoaded = true;
      Uri d = new System.Uri(
        (string)GetResourceString(3134),
        System.UriKind.Relative);
      System.Windows.Application.LoadComponent(this, d);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
    void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
      // If an element's type in the markup does not match its field type, the cast here throws
      // InvalidCastException during load.
      switch (connectionId)
      {
        case 1:
          this.gdDiagStateControls = (System.Windows.Controls.Grid)target;
          return;
        case 2:
          this.gdGCodeToEnter = (System.Windows.Controls.Grid)target;
          return;
        case 3:
          this.tbGCodeToEnter = (System.Windows.Controls.AutoCompleteBox)target;
          return;
        case 4:
          this.btnEnterGCode = (System.Windows.Controls.Button)target;
          return;
        case 5:
          this.tbModalState = (System.Windows.Controls.TextBox)target;
          return;
        case 6:
          this.gdTorch = (System.Windows.Controls.Grid)target;
          return;
        case 7:
          this.lbSetIgnitionButton = (System.Windows.Controls.TextBlock)target;
          return;
        case 8:
          this.btnDiagSetIgnitionToggle = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 9:
          this.lbSetPreheatButton = (System.Windows.Controls.TextBlock)target;
          return;
        case 10:
          this.btnDiagSetPreheatToggle = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 11:
          this.btnDiagTorchToggle = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 12:
          this.btnDiagRegulationToggle = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 13:
          this.btnDiagSetCapacityToggle = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
      }
      // Only an unknown ID, outside 1 to 13, reaches this line, which assigns no field.
      this._contentLoaded = true;
    }

    /// <summary>
    /// Runs InitializeStatics once, before the type is first used.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static dStateControls() => InitializeStatics();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeRuntime() => 
      GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.COCNDFMJFBIKEBNACJHPDGAABMNLFPGGFCGK();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetResourceString(int d) => 
      MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(d);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeStatics() => KFDGFBNMJJIMJDKOBMKFBHECJDGILGPIILFD.JNJLPMLFMCIKPPICECLDJIDJHDGFFCMHAHCG.kLjw4iIsCLsZtxc4lksN0j();
  }
}
