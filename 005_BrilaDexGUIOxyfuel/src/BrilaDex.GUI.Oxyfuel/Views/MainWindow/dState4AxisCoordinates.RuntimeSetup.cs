namespace BrilaDex.GUI.Oxyfuel.Views.MainWindow
{
  // The obfuscator's set-up calls of the diagnostics views' constructors (InitializeRuntime, AENHFK...(this),
  // InitializeStatics); this build has no runtime to set up.

  public partial class dState4AxisCoordinates
  {
    private static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object component)
    {
    }
  }

  public partial class dStateControls
  {
    private static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object component)
    {
    }
  }
}

namespace BrilaDex.GUI.Oxyfuel
{
  public sealed class KFDGFBNMJJIMJDKOBMKFBHECJDGILGPIILFD
  {
    public static KFDGFBNMJJIMJDKOBMKFBHECJDGILGPIILFD JNJLPMLFMCIKPPICECLDJIDJHDGFFCMHAHCG { get; } = new KFDGFBNMJJIMJDKOBMKFBHECJDGILGPIILFD();

    public void kLjw4iIsCLsZtxc4lksN0j()
    {
    }
  }
}
