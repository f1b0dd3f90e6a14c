/*
 * Backs an update-available dialog: it formats the offered version into a localized message,
 * selects release notes for the current locale, and exposes the commands the view binds to. Data
 * comes from _pmMain.UpdateInfo and the string resources in _stringResources, so both must be set
 * before any binding reads these properties. ReleaseNotes only returns what UpdateReleaseNotes
 * last stored. The start and close commands end the dialog through DialogResult, which tells the
 * caller whether to update.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace BrilaDex.GUI.ViewModels
{
    public partial class UpdateAvailableViewModel : ViewModelBase
    {
        PmControls _pmMain;
        ResourceDictionary _stringResources;
        string _currentReleaseNotes;

        public string UpdateAvailableMessage
        {
            get
            {
                // No update info yields an empty message rather than a format call on a null
                // version.
                if (_pmMain.UpdateInfo == null)
                    return string.Empty;

                // The resource is cast to string and used as a format pattern whose placeholder
                // receives the version text.
                return string.Format(
                    (string)_stringResources["Update_Available_Message"],
                    _pmMain.UpdateInfo.Version.ToString());
            }
        }

        public string ReleaseNotes
        {
            get { return _currentReleaseNotes; }
        }

        public bool FullNotesAvailable
        {
            get
            {
                if (_pmMain.UpdateInfo == null)
                    return false;
                else
                    return !string.IsNullOrEmpty(_pmMain.UpdateInfo.NotesPath);
            }
        }

        public bool UpdateAtStartup
        {
            get
            {
                return _pmMain.ClientSettings.System.AutoUpdateOff;
            }
            set
            {
                // Writing and notifying only on a real change avoids redundant PropertyChanged
                // events.
                if (value != _pmMain.ClientSettings.System.AutoUpdateOff)
                {
                    _pmMain.ClientSettings.System.AutoUpdateOff = value;

                    RaisePropertyChanged("UpdateAtStartup");
                }
            }
        }

        ICommand _browseReleaseNotes;
        public ICommand BrowseReleaseNotesCommand
        {
            get
            {
                // The command is created on first read and the same instance is returned
                // afterwards.
                return _browseReleaseNotes ?? (
                    _browseReleaseNotes = new RelayCommand(OnBrowseReleaseNotes)
                    );
            }
        }

        /// <summary>
        /// Updates the release notes for the current application locale.
        /// </summary>
        void UpdateReleaseNotes()
        {
            string curLocale = _stringResources["App_Locale"] as string;
            // Without a locale string or update info the notes are cleared to null; this method
            // raises no change notification for ReleaseNotes.
            if (!string.IsNullOrEmpty(curLocale) && _pmMain.UpdateInfo != null)
                _currentReleaseNotes = _pmMain.UpdateInfo.NotesTexts[_pmMain.UpdateInfo.Version][curLocale];
            else
                _currentReleaseNotes = null;
        }

        void OnBrowseReleaseNotes()
        {
            if (!string.IsNullOrEmpty(_pmMain.UpdateInfo.NotesPath))
            {
                Process webProcess = new Process();
                // Shell execution lets the system open the composed path with its default handler.
                webProcess.StartInfo.UseShellExecute = true;
                // The target is NotesPath, then the locale string, then the constant extension,
                // concatenated with no separator.
                webProcess.StartInfo.FileName = _pmMain.UpdateInfo.NotesPath +
                    (_stringResources["App_Locale"] as string) +
                    PMConstants.CurrentReleaseNotesExtension;
                webProcess.Start();
            }
        }

        ICommand _closeAndContinue;
        public ICommand CloseAndContinueCommand
        {
            get
            {
                return _closeAndContinue ?? (
                    _closeAndContinue = new RelayCommand<Window>(OnCloseAndContinue)
                    );
            }
        }

        ICommand _startUpdate;
        public ICommand StartUpdateCommand
        {
            get
            {
                return _startUpdate ?? (
                    _startUpdate = new RelayCommand<Window>(OnStartUpdate)
                    );
            }
        }

        void OnStartUpdate(Window myself)
        {
            // For a window shown as a dialog, true signals the caller to start the update; the
            // close command sets false.
            myself.DialogResult = true;
            myself.Close();
        }

        void OnCloseAndContinue(Window myself)
        {
            myself.DialogResult = false;
            myself.Close();
        }
    }
}
