/*
 * Backs a WPF user control that shows the four-axis (X, Y, Z, A) state: rows of zero and home
 * toggle buttons, and text boxes for work coordinates, machine coordinates, work offsets, G92
 * offsets and a Z tool offset. Construction runs a static setup call, then a per-instance call,
 * then InitializeComponent, which loads the XAML markup once. While the markup loads, WPF calls
 * Connect once for each named element, and each call stores that element in its internal field.
 * The element fields stay null until that load has run, and the _contentLoaded flag stops the
 * markup from loading twice.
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
  /// Interaction logic for dState4AxisCoordinates.xaml
  /// </summary>
  public partial class dState4AxisCoordinates : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
  {

    /// <summary>
    /// Connect assigns this grid under connection ID 1, ahead of BtnZeroX through BtnZeroA (IDs 2
    /// to 5). Every element field below is set only in Connect and stays null until the markup is
    /// loaded.
    /// </summary>
    internal System.Windows.Controls.Grid ZeroButtons;

    internal System.Windows.Controls.Primitives.ToggleButton BtnZeroX;

    internal System.Windows.Controls.Primitives.ToggleButton BtnZeroY;

    internal System.Windows.Controls.Primitives.ToggleButton BtnZeroZ;

    internal System.Windows.Controls.Primitives.ToggleButton BtnZeroA;

    /// <summary>
    /// Connection ID 6; the home buttons BtnHomeX to BtnHomeA take IDs 7 to 10.
    /// </summary>
    internal System.Windows.Controls.Grid HomeButtons;

    internal System.Windows.Controls.Primitives.ToggleButton BtnHomeX;

    internal System.Windows.Controls.Primitives.ToggleButton BtnHomeY;

    internal System.Windows.Controls.Primitives.ToggleButton BtnHomeZ;

    internal System.Windows.Controls.Primitives.ToggleButton BtnHomeA;

    /// <summary>
    /// Connection IDs 11 to 15 cover this grid and the X, Y, Z and A work coordinate boxes.
    /// </summary>
    internal System.Windows.Controls.Grid WorkCoordinates;

    internal System.Windows.Controls.TextBox TbCoordX;

    internal System.Windows.Controls.TextBox TbCoordY;

    internal System.Windows.Controls.TextBox TbCoordZ;

    internal System.Windows.Controls.TextBox TbCoordA;

    /// <summary>
    /// IDs follow markup order, so this grid (ID 16) comes between the work coordinate block and
    /// the machine coordinate block (ID 17).
    /// </summary>
    internal System.Windows.Controls.Grid EqualSign;

    internal System.Windows.Controls.Grid MachineCoordinates;

    internal System.Windows.Controls.TextBox TbMCoordX;

    internal System.Windows.Controls.TextBox TbMCoordY;

    internal System.Windows.Controls.TextBox TbMCoordZ;

    internal System.Windows.Controls.TextBox TbMCoordA;

    /// <summary>
    /// MinusSign, MinusSign2 and MinusSign3 (IDs 22, 28 and 34) separate, in order, the machine
    /// coordinates, the work offsets, the G92 offsets and the single Z tool offset box.
    /// </summary>
    internal System.Windows.Controls.Grid MinusSign;

    internal System.Windows.Controls.Grid WorkOffsets;

    internal System.Windows.Controls.TextBox TbWorkOffsetX;

    internal System.Windows.Controls.TextBox TbWorkOffsetY;

    internal System.Windows.Controls.TextBox TbWorkOffsetZ;

    internal System.Windows.Controls.TextBox TbWorkOffsetA;

    internal System.Windows.Controls.Grid MinusSign2;

    internal System.Windows.Controls.Grid G92Offsets;

    internal System.Windows.Controls.TextBox TbG92OffsetX;

    internal System.Windows.Controls.TextBox TbG92OffsetY;

    internal System.Windows.Controls.TextBox TbG92OffsetZ;

    internal System.Windows.Controls.TextBox TbG92OffsetA;

    internal System.Windows.Controls.Grid MinusSign3;

    /// <summary>
    /// Only the Z axis has a tool offset box, and it takes the last connection ID, 35.
    /// </summary>
    internal System.Windows.Controls.TextBox TbToolOffsetZ;

    /// <summary>
    /// InitializeComponent sets this to true before loading the markup, so any later call returns
    /// early instead of loading the markup into the same instance a second time.
    /// </summary>
    private bool _contentLoaded;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public dState4AxisCoordinates()
    {
      // InitializeComponent has to stay last, because the element fields are filled only while it
      // loads the markup.
      InitializeRuntime();
      AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
      InitializeComponent();
    }

    /// <summary>
    /// Loads the markup from a relative URI whose text comes from GetResourceString(2946). The flag
    /// is set before LoadComponent, so a nested or repeated call does nothing, and the cast throws
    /// if the resource object is not a string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining), DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
      {
        return;
      }
      this._contentLoaded = true;
      Uri d = new System.Uri(
        (string)GetResourceString(2946),
        System.UriKind.Relative);
      System.Windows.Application.LoadComponent(this, d);
    }

    /// <summary>
    /// The WPF markup loader calls this once for each named element and passes the connection ID
    /// that was given to that element.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
    void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
      // Each case casts the target to the declared field type. If an element's type in the markup
      // changes without a matching field change, the cast throws InvalidCastException during load.
      switch (connectionId)
      {
        case 1:
          this.ZeroButtons = (System.Windows.Controls.Grid)target;
          return;
        case 2:
          this.BtnZeroX = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 3:
          this.BtnZeroY =
            (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 4:
          this.BtnZeroZ = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 5:
          this.BtnZeroA = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 6:
          this.HomeButtons = (System.Windows.Controls.Grid)target;
          return;
        case 7:
          this.BtnHomeX = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 8:
          this.BtnHomeY = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 9:
          this.BtnHomeZ = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 10:
          this.BtnHomeA = (System.Windows.Controls.Primitives.ToggleButton)target;
          return;
        case 11:
          this.WorkCoordinates = (System.Windows.Controls.Grid)target;
          return;
        case 12:
          this.TbCoordX = (System.Windows.Controls.TextBox)target;
          return;
        case 13:
          this.TbCoordY = (System.Windows.Controls.TextBox)target;
          return;
        case 14:
          this.TbCoordZ = (System.Windows.Controls.TextBox)target;
          return;
        case 15:
          this.TbCoordA = (System.Windows.Controls.TextBox)target;
          return;
        case 16:
          this.EqualSign = (System.Windows.Controls.Grid)target;
          return;
        case 17:
          this.MachineCoordinates =
            (System.Windows.Controls.Grid)target;
          return;
        case 18:
          this.TbMCoordX =
            (System.Windows.Controls.TextBox)target;
          return;
        case 19:
          this.TbMCoordY =
            (System.Windows.Controls.TextBox)target;
          return;
        case 20:
          this.TbMCoordZ =
            (System.Windows.Controls.TextBox)target;
          return;
        case 21:
          this.TbMCoordA =
            (System.Windows.Controls.TextBox)target;
          return;
        case 22:
          this.MinusSign = (System.Windows.Controls.Grid)target;
          return;
        case 23:
          this.WorkOffsets =
            (System.Windows.Controls.Grid)target;
          return;
        case 24:
          this.TbWorkOffsetX =
            (System.Windows.Controls.TextBox)target;
          return;
        case 25:
          this.TbWorkOffsetY =
            (System.Windows.Controls.TextBox)target;
          return;
        case 26:
          this.TbWorkOffsetZ =
            (System.Windows.Controls.TextBox)target;
          return;
        case 27:
          this.TbWorkOffsetA =
            (System.Windows.Controls.TextBox)target;
          return;
        case 28:
          this.MinusSign2 =
            (System.Windows.Controls.Grid)target;
          return;
        case 29:
          this.G92Offsets =
            (System.Windows.Controls.Grid)target;
          return;
        case 30:
          this.TbG92OffsetX =
            (System.Windows.Controls.TextBox)target;
          return;
        case 31:
          this.TbG92OffsetY =
            (System.Windows.Controls.TextBox)target;
          return;
        case 32:
          this.TbG92OffsetZ =
            (System.Windows.Controls.TextBox)target;
          return;
        case 33:
          this.TbG92OffsetA =
            (System.Windows.Controls.TextBox)target;
          return;
        case 34:
          this.MinusSign3 = (System.Windows.Controls.Grid)target;
          return;
        case 35:
          this.TbToolOffsetZ =
            (System.Windows.Controls.TextBox)target;
          return;
      }
      // Only an ID outside 1 to 35 reaches this line, and it sets the loaded flag without
      // assigning any field.
      this._contentLoaded = true;
    }

    /// <summary>
    /// The static constructor runs InitializeStatics once, before the first instance is created or
    /// any static member is used.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static dState4AxisCoordinates() => InitializeStatics();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeRuntime() => 
      GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.COCNDFMJFBIKEBNACJHPDGAABMNLFPGGFCGK();

    /// <summary>
    /// Maps an integer key to a resource object. InitializeComponent casts the result for key 2946
    /// to a string to build the markup URI.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetResourceString(int d) => 
      MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(d);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeStatics() => KFDGFBNMJJIMJDKOBMKFBHECJDGILGPIILFD.JNJLPMLFMCIKPPICECLDJIDJHDGFFCMHAHCG.kLjw4iIsCLsZtxc4lksN0j();
  }
}
