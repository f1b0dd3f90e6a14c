// Stand-in for MvvmLightLibs' GalaSoft.MvvmLight.Threading.DispatcherHelper, not served.
using System.Windows.Threading;

namespace GalaSoft.MvvmLight.Threading
{
    public static class DispatcherHelper
    {
        public static Dispatcher UIDispatcher { get; private set; }

        public static void Initialize()
        {
            if (UIDispatcher != null && UIDispatcher.Thread.IsAlive)
                return;
            UIDispatcher = Dispatcher.CurrentDispatcher;
        }
    }
}
