using System.Windows;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Helpers
{
    /// <summary>
    /// A window's frame and client rectangles in device pixels (Win32 GetWindowInfo, ExtensionMethods.GetWindowInfo),
    /// as the main window's view model sizes its child windows from them.
    /// </summary>
    public static class OsInterop
    {
        public struct WindowInfo
        {
            public RECT rcWindow;
            public RECT rcClient;
        }

        public static WindowInfo GetWindowInfo(Window window)
        {
            var info = window.GetWindowInfo();
            return new WindowInfo { rcWindow = info.rcWindow, rcClient = info.rcClient };
        }
    }
}
