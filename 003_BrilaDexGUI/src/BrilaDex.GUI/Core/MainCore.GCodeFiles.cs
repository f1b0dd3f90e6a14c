/*
 * Routes notifications from the G-code control, preview control, input parser and TCP clients to
 * the file actions that answer them. Each file action ends by passing a file path to
 * UpdateGCodePath. A path can come from an open-file dialog, the recent-files dialog, a dropped
 * filename, dropped text saved to a temporary file, a startup argument, or a reload after the
 * external editor changed the file. Editor launches run on background tasks and block there until
 * the editor exits. The process fields and the edit timestamps are shared state that tells later
 * requests whether an editor is still open.
 */
using System;

using System.Windows;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using GalaSoft.MvvmLight.Threading;
using Microsoft.Win32;

using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Network;

using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Core
{
    public partial class MainCore
    {

#region Public Methods

        public void HandleNotifications(object sender, EventArgs<string> message)
        {

            // The sender's type picks which switch reads the message id, so the same id value is
            // only acted on for its own sender type.
            if (sender is GCodeControlViewModel)
            {

                switch (message.Data)
                {

                    case MessageIds.GCodeControlViewModel_LaunchAscFile:
                        UtilityMethods.StartNewTask(OpenInEditor, null);
                        break;

                    case MessageIds.GCodeControlViewModel_SelectAscFile:
                        {
                            UtilityMethods.StartNewTask(EditGCodeFile, null);
                        }
                        break;

                    case MessageIds.GCodeControlViewModel_DropAscFile:
                        SelectGCodeFile((GCodeControlViewModel)sender);
                        break;

                    // The recent-files dialog is a WPF window, so it is created and shown through
                    // the main window's dispatcher, which works from whatever thread raised the
                    // notification.
                    case MessageIds.GCodeControlViewModel_ShowRecentFilesList:
                        _mainWindowView.Dispatcher.Invoke(new Action(() =>
                        {
                            ShowAscFilesList((GCodeControlViewModel)sender);
                        }));
                        break;

                    case MessageIds.GCodeControlViewModel_DropAscFileWithText:
                        HandleDroppedGCodeFilename((GCodeControlViewModel)sender);
                        break;

                    case MessageIds.GCodeControlViewModel_DropFile:
                        HandleDroppedGCodeFileText((GCodeControlViewModel)sender);
                        break;

                }

            }
            else if (sender is InputDataParser)
            {

                switch (message.Data)
                {

                    case MessageIds.InputDataParser_ShowRenderedData:
                        HandleRenderingData();
                        break;

                }

            }
            else if (sender is TCPClient)
            {

                switch (message.Data)
                {

                    case MessageIds.TCPClientLiveServer_ShutDown:

                        // A shutdown only detaches the field that holds this exact sender; the
                        // casts to object make this a reference comparison. The handler is removed
                        // before the field is cleared, so the dead client raises no further
                        // notifications here.
                        if (_gCodeSendClient != null && (object)(TCPClient)sender == (object)_gCodeSendClient)
                        {
                            _gCodeSendClient.NotificationSent -= HandleNotifications;
                            _gCodeSendClient = null;
                        }
                        break;

                    case MessageIds.TCPClientMainServer_ShutDown:

                        if (_gCodeReceiveClient != null && (object)(TCPClient)sender == (object)_gCodeReceiveClient)
                        {
                            _gCodeReceiveClient.NotificationSent -= HandleNotifications;
                            _gCodeReceiveClient = null;
                        }
                        break;

                    case MessageIds.TCPClientBrokerServer_ShutDown:

                        if (_model3DReceiveClient != null && (object)(TCPClient)sender == (object)_model3DReceiveClient)
                        {
                            _model3DReceiveClient.NotificationSent -= HandleNotifications;
                            _model3DReceiveClient = null;
                        }
                        break;

                }

            }
            else if (sender is PreviewControlViewModel)
            {
                switch (message.Data)
                {
                    case MessageIds.PreviewControlViewModel_OpenDataFile:
                        UtilityMethods.StartNewTask(OpenPreviewFile, null);
                        break;
                }
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenInEditor()
        {
            // The do/while(false) block lets break jump past the launch when an editor is already
            // running.
            string editorPath;

            do
            {

                // An editor already started by this method is brought to the front instead of
                // starting a second one; the short sleep comes before the call to
                // SetForegroundWindow.
                if (_editorProcess != null)
                {
                    IntPtr handle = _editorProcess.MainWindowHandle;
                    Thread.Sleep(100);
                    UtilityMethods.SetForegroundWindow(handle);
                    break;
                }
                else
                {
                    editorPath = _pmControlsService.ClientSettings.File.EditorPath;
                }

                _editorProcess = Process.Start(editorPath);
                // WaitForExit blocks this background task until the editor closes, and then the
                // field is cleared so the next request starts a new editor.
                _editorProcess.WaitForExit();
                _editorProcess = null;

            } while (false);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditGCodeFile()
        {
            string gcodePath;
            string editorPath;

            do
            {

                if (_gCodeEditorProcess != null)
                {
                    IntPtr handle = _gCodeEditorProcess.MainWindowHandle;
                    Thread.Sleep(100);
                    UtilityMethods.SetForegroundWindow(handle);
                    // Returning here leaves the timestamps and process field alone, because the
                    // earlier call that started the running editor still owns them and resets them
                    // when it finishes.
                    return;
                }
                else
                {
                    gcodePath = _pmControlsService.GetStringValue(CompositeID.GCODE);
                }

                if (!File.Exists(gcodePath))
                {
                    _mainViewModel.ShowServerWarning(_languageDictionary["PM_SERVER_FORCESAVE_CONFIRMATION"] as string);
                    return;
                }

                // The last-write time before editing is compared with the time after the editor
                // exits to decide whether the file must be reloaded.
                _gCodeFileTimeBeforeEdit = new FileInfo(gcodePath).LastWriteTime;
                editorPath = _pmControlsService.ClientSettings.File.EditorPath;

                // With no editor configured, the loop ends without launching anything. The before
                // and after times then normally match, so nothing is reloaded.
                if (string.IsNullOrEmpty(editorPath))
                {
                    break;
                }

                _gCodeEditorProcess = Process.Start(editorPath, "\"" + gcodePath + "\"");
                _gCodeEditorProcess.WaitForExit();

            } while (false);

            // DateTime.MinValue means no edit is being tracked. For example, if the time before is
            // 10:00:00 and the time after is 10:05:12, the two differ and the G-code path is
            // reloaded.
            if (_gCodeFileTimeBeforeEdit != DateTime.MinValue)
            {
                _gCodeFileTimeAfterEdit = new FileInfo(gcodePath).LastWriteTime;

                if (DateTime.Compare(_gCodeFileTimeBeforeEdit, _gCodeFileTimeAfterEdit) != 0)
                {
                    HandleSelectedFile();
                }
            }

            // The tracking state is reset so that a later call starts clean and a new editor can
            // be launched.
            _gCodeFileTimeBeforeEdit = DateTime.MinValue;
            _gCodeFileTimeAfterEdit = DateTime.MinValue;
            _gCodeEditorProcess = null;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSelectedFile()
        {

            // The reload is skipped while no G-code view model exists; otherwise the stored G-code
            // path is applied again through UpdateGCodePath.
            if (_gCodeViewModel != null)
            {
                UpdateGCodePath(_pmControlsService.GetStringValue(CompositeID.GCODE));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectGCodeFile(GCodeControlViewModel gModel)
        {
            bool? selected;

            // The dialog is shown on the thread that raised the notification, and only a
            // confirmed, non-empty file name is applied.
            var openDialog = new OpenFileDialog();
            openDialog.Filter = "All files (*.*)|*.*";
            openDialog.Title = GetWindowTitleText();

            Nullable<bool> temp = openDialog.ShowDialog();
            selected = temp;

            if (selected == true && openDialog.FileName != string.Empty)
            {
                UpdateGCodePath(openDialog.FileName);
            }

            // The edit-tracking fields are cleared after a new selection, the same way
            // EditGCodeFile resets them.
            _gCodeFileTimeBeforeEdit = DateTime.MinValue;
            _gCodeFileTimeAfterEdit = DateTime.MinValue;
            _gCodeEditorProcess = null;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetWindowTitleText()
        {
            StringBuilder sb = new StringBuilder();
            // Commas are removed from the configured extension list, so the text "asc,nc" becomes
            // "ascnc". That text is then placed between the localized G-code and status strings to
            // form the dialog title.
            string gFile = Regex.Replace(_pmControlsService.ClientSettings.File.GCodeExtensions.ToString(), ",", "", RegexOptions.Compiled);
            gFile = Regex.Replace(gFile, ",", "", RegexOptions.Compiled);

            sb.Append(_languageDictionary["PM_WINDOWTITLE_GCODE"] as string);
            sb.Append(" " + gFile + " ");
            sb.Append(string.Concat(gFile, " "));
            sb.Append(_languageDictionary["PM_WINDOWTITLE_COLLECTIONSTATUS"] as string);

            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAscFilesList(GCodeControlViewModel gModel)
        {
            RecentFilesViewModel viewModel = null;
            Nullable<bool> result = false;

            do
            {

                viewModel = new RecentFilesViewModel();
                var recentsView = new RecentFilesView();
                recentsView.DataContext = viewModel;
                recentsView.Owner = _mainWindowView;
                // EscapePressed is cleared before the modal dialog opens. Only a DialogResult of
                // true together with a non-empty selection updates the view model and the G-code
                // path.
                recentsView.EscapePressed = false;
                recentsView.ShowDialog();
                result = recentsView.DialogResult;

                if (result != true)
                {
                    break;
                }

                if(!string.IsNullOrEmpty(viewModel.SelectedFile))
                {
                    gModel.RecentFileSelected = viewModel.SelectedFile;
                    UpdateGCodePath(viewModel.SelectedFile);
                    break;
                }

            } while (false);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDroppedGCodeFilename(GCodeControlViewModel gControlViewModel)
        {
            UpdateGCodePath(gControlViewModel.DroppedGCodeFilename);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDroppedGCodeFileText(GCodeControlViewModel gControlViewModel)
        {

            try
            {
                // Empty dropped text is only logged at debug level and nothing is loaded.
                if (string.IsNullOrEmpty(gControlViewModel.DroppedGCodeText))
                {
                    PMExceptionHandler.Log("No Asc Data", PMExceptionHandler.Level.Debug);
                    return;
                }

                string tempFilePath = Path.Combine(PMConstants.ClientTempDirectoryPath, PMConstants.ClientTempGcodeFileName);
                // An existing temporary file is deleted first, because FileMode.CreateNew throws
                // when the file already exists.
                if (File.Exists(tempFilePath))
                {
                    File.Delete(tempFilePath);
                }

                if (!Directory.Exists(PMConstants.ClientTempDirectoryPath))
                {
                    Directory.CreateDirectory(PMConstants.ClientTempDirectoryPath);
                }

                // The dropped text is written as UTF-8 to a fixed temporary file, and that file
                // then becomes the G-code path. Each drop replaces the previous one.
                using (FileStream fs = new FileStream(tempFilePath, FileMode.CreateNew))
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                    {
                        sw.Write(gControlViewModel.DroppedGCodeText);
                    }
                }

                UpdateGCodePath(tempFilePath);
            }
            catch (Exception ex)
            {
                // Any failure while deleting, creating or writing is logged as a warning, and the
                // G-code path stays unchanged.
                PMExceptionHandler.Log(ex.Message, PMExceptionHandler.Level.Warn);
            }

        }

#endregion

#region Utility Methods

        public void LoadFileAtStartup()
        {
            // The startup file is only loaded when startup arguments exist and contain the
            // load-file key; the load runs on a background task.
            if (_pmControlsService.StartupArgs != null)
            {

                if (_pmControlsService.StartupArgs.ContainsKey(PMConstants.LoadFileArg))
                {
                    UtilityMethods.StartNewTask(LoadStartupFile, null);
                }

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGCodeFile(string filePath, bool isRetry = false)
        {
            string fullPath;

            // A null or empty path is ignored.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            fullPath = filePath;

            if (File.Exists(fullPath))
            {
                UpdateGCodePath(fullPath);
                return;
            }

            // A missing path is tried once more relative to the executing assembly's folder, and
            // isRetry stops any further recursion. For example, "part.asc" is retried as
            // "<assembly folder>\part.asc". An absolute path comes back unchanged from
            // Path.Combine, so the retry checks the same file again and then stops.
            if (!isRetry)
            {
                fullPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), filePath);
                LoadGCodeFile(fullPath, true);
            }
        }

#endregion

    }
}
