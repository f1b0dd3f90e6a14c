/*
 * Assigns a framework element as the dead zone of a close-window-when-clicking-outside behavior,
 * taking both as plain objects and casting them to their concrete types.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Controls.Primitives;

namespace BrilaDex.GUI.ViewModels
{
    public partial class AxisControlViewModel : GalaSoft.MvvmLight.ViewModelBase, BrilaDex.GUI.Abstract.IControlActionEventPublisher, BrilaDex.GUI.Abstract.IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Either cast throws InvalidCastException for an object of another type, while a null
        /// deadZone passes the cast and is assigned as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCloseBehaviorDeadZone(object behavior, object deadZone)
        {
            ((BrilaDex.GUI.Shared.Helpers.CloseWindowWhenClickOutsideBehavior)behavior).DeadZone = (System.Windows.FrameworkElement)deadZone;
        }
    }
}
