/*
 * Lets the calling thread's WPF dispatcher run the work already queued at priorities above
 * Background before returning to the caller.
 */
using System;
using System.Security.Permissions;
using System.Windows.Threading;

namespace BrilaDex.GUI.Helpers
{
    public static class LightDispatcherHelper
    {
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void DoEvents()
        {
            var frame = new DispatcherFrame();
            // The Background priority means higher-priority items already waiting run first;
            // ExitFrames then clears Continue, which ends the nested frame pushed below.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                                                        new DispatcherOperationCallback(ExitFrames),
                                                        frame);
            try
            {
                // Blocks here while the nested frame pumps messages.
                Dispatcher.PushFrame(frame);
            }
            catch (InvalidOperationException)
            {
            }
        }
        private static object ExitFrames(object frame)
        {
            ((DispatcherFrame)frame).Continue = false;
            return null;
        }
    }
}
