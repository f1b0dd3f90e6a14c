using System.Windows;

namespace BrilaDex.GUI.Helpers
{
    public static partial class UtilityMethods
    {
        /// <summary>
        /// Puts the text on the clipboard.
        /// </summary>
        public static void SetClipBoard(string text) => RunInDispatcherThread(() => Clipboard.SetText(text));
    }
}
