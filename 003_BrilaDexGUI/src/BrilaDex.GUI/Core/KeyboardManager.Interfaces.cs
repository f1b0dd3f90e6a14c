using BrilaDex.GUI.Abstract;

namespace BrilaDex.GUI.Core
{
  public partial class KeyboardManager : IControlActionEventPublisher, IControlsUpdatedEventSubscriber
  {
  }
}
