/*
 * Finds the XML file most recently written in the current theme's folder under the client theme
 * directory and loads colors from it; nothing happens if the folder or its XML files are absent.
 */
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GalaSoft.MvvmLight;
using Microsoft.Win32;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// ViewModel for the application Color Setup View
    /// </summary>
    public partial class ColorSetupViewModel : ViewModelBase
    {
        public void LoadMostRecentColor()
        {
            var _currentTheme = _themeManager.CurrentTheme;

            var path = Path.Combine(PMConstants.ClientThemeDirectoryPath, _currentTheme.ThemeId);

            if(Directory.Exists(path))
            {
                var files = new DirectoryInfo(path).GetFiles("*.xml");
                // Newest write time comes first; FirstOrDefault yields null when the folder holds
                // no XML files.
                var mostRecentFile = files.OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
                if (mostRecentFile != null)
                {
                    LoadColorFromFile(mostRecentFile.FullName);
                }
            }
        }
    }
}
