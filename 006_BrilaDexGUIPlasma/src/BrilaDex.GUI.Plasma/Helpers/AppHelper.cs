using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Plasma.Helpers
{
    /// <summary>
    /// Paths and checks of the preset library window.
    /// </summary>
    internal static class AppHelper
    {
        /// <summary>
        /// The folder the preset library lives in: the import dialog opens there.
        /// </summary>
        internal static string ProductionPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PMConstants.ProfileDirectory);

        /// <summary>
        /// Whether the text of the box is a valid preset name (PresetNameValidator).
        /// </summary>
        internal static bool IsValidFileName(TextBox textBox)
        {
            return new PresetNameValidator().IsValid(textBox.Text);
        }
    }

    /// <summary>
    /// Keys of the host's language dictionary the preset library window reads.
    /// </summary>
    internal static class AppConstants
    {
        /// <summary>The folder the preset dialogs start in.</summary>
        internal const string SharedStrUserDocumentsPath = "SharedStrUserDocumentsPath";
    }

    /// <summary>
    /// The window rectangles of the Win32 API the apply-for-each window is placed by.
    /// </summary>
    internal static class OsInterop
    {
        internal struct WindowInfo
        {
            internal RECT rcWindow;
        }

        internal static WindowInfo GetWindowInfo(Window window)
        {
            return new WindowInfo { rcWindow = window.GetWindowInfo().rcWindow };
        }
    }
}
