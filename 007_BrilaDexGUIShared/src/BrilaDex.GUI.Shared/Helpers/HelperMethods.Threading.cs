using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace BrilaDex.GUI.Shared.Helpers
{
    public static partial class HelperMethods
    {
        /// <summary>
        /// The dispatcher of the UI thread, set by the program (the pendant plug-in's entry class) when its UI starts.
        /// </summary>
        public static Dispatcher UIDispatcher { get; set; }

        /// <summary>
        /// Runs the action on the UI thread and waits for it; on this thread when it is the UI thread or no UI has started.
        /// </summary>
        public static void RunInDispatcherThread(Action action)
        {
            var dispatcher = UIDispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.Invoke(DispatcherPriority.Normal, action);
        }

        /// <summary>
        /// Runs the action on a thread of the pool.
        /// </summary>
        public static Task StartNewTask(Action action)
        {
            return Task.Factory.StartNew(action);
        }
    }
}
