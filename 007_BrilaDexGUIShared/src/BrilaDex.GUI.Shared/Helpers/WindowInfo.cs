using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace BrilaDex.GUI.Shared.Helpers
{
    /// <summary>
    /// A rectangle of the Win32 API.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left, Top, Right, Bottom;

        public int Width => Right - Left;

        public int Height => Bottom - Top;
    }

    /// <summary>
    /// The window data of the Win32 GetWindowInfo call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWINFO
    {
        public uint cbSize;
        public RECT rcWindow;
        public RECT rcClient;
        public uint dwStyle;
        public uint dwExStyle;
        public uint dwWindowStatus;
        public uint cxWindowBorders;
        public uint cyWindowBorders;
        public ushort atomWindowType;
        public ushort wCreatorVersion;
    }

    public static partial class ExtensionMethods
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool GetWindowInfo(IntPtr hwnd, ref WINDOWINFO info);

        /// <summary>
        /// The window's frame and client rectangles in device pixels.
        /// </summary>
        public static WINDOWINFO GetWindowInfo(this Window window)
        {
            var info = new WINDOWINFO { cbSize = (uint)Marshal.SizeOf(typeof(WINDOWINFO)) };
            GetWindowInfo(new WindowInteropHelper(window).Handle, ref info);
            return info;
        }
    }

    public static partial class HelperMethods
    {
        public static double GetDouble(string value, double defaultValue)
        {
            return value.GetDouble(defaultValue);
        }
    }
}
