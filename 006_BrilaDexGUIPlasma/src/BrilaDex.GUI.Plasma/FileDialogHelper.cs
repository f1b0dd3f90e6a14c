using System.Windows.Forms;

namespace BrilaDex.GUI.Plasma
{
    /// <summary>
    /// The folder dialog the preset library is restored from (a folder holding presets.xml).
    /// </summary>
    internal static class FileDialogHelper
    {
        /// <summary>The folder chosen, or null when the dialog is cancelled.</summary>
        internal static object BrowseFolder()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }
    }
}
