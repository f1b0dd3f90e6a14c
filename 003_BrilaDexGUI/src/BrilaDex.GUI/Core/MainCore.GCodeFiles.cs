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

                    case MessageIds.GCodeControlViewModel_ShowRecentFilesList:
                        JFAOFCGEALJMJPIBPEGMPBPKHHEGKAMHIFMC.Dispatcher.Invoke(new Action(() =>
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

                        if (AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF != null && (object)(TCPClient)sender == (object)AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF)
                        {
                            AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF.NotificationSent -= HandleNotifications;
                            AFGNPLGIFMGIJKPHHGNDEEBNBKAOMOEMKAEF = null;
                        }
                        break;

                    case MessageIds.TCPClientMainServer_ShutDown:

                        if (CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON != null && (object)(TCPClient)sender == (object)CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON)
                        {
                            CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON.NotificationSent -= HandleNotifications;
                            CEPHGPHPKGCGHMPPNHPKLOLOPEKEICGLMNON = null;
                        }
                        break;

                    case MessageIds.TCPClientBrokerServer_ShutDown:

                        if (IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE != null && (object)(TCPClient)sender == (object)IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE)
                        {
                            IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE.NotificationSent -= HandleNotifications;
                            IMDBBOEOAMCDBOGPFLOLNOMLJAPDFHDBKLHE = null;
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
            string editorPath;

            do
            {

                if (DEFELIOOCGNPMJIPLCPHLPDBNBOKPOFIJDLM != null)
                {
                    IntPtr handle = DEFELIOOCGNPMJIPLCPHLPDBNBOKPOFIJDLM.MainWindowHandle;
                    Thread.Sleep(100);
                    UtilityMethods.SetForegroundWindow(handle);
                    break;
                }
                else
                {
                    editorPath = LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.File.EditorPath;
                }

                DEFELIOOCGNPMJIPLCPHLPDBNBOKPOFIJDLM = Process.Start(editorPath);
                DEFELIOOCGNPMJIPLCPHLPDBNBOKPOFIJDLM.WaitForExit();
                DEFELIOOCGNPMJIPLCPHLPDBNBOKPOFIJDLM = null;

            } while (false);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditGCodeFile()
        {
            string gcodePath;
            string editorPath;

            do
            {

                if (NMGDMCGLHNPCBAAOHNBFFKCBOKAMBPPNGNFA != null)
                {
                    IntPtr handle = NMGDMCGLHNPCBAAOHNBFFKCBOKAMBPPNGNFA.MainWindowHandle;
                    Thread.Sleep(100);
                    UtilityMethods.SetForegroundWindow(handle);
                    return;
                }
                else
                {
                    gcodePath = LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetStringValue(CompositeID.GCODE);
                }

                if (!File.Exists(gcodePath))
                {
                    AOGCGJAPOMLHDPCJBKECFBPBEDOPMCLPHKCE.ShowServerWarning(MHOLAKMDIDHNPJJNLJDECFCLGBHKJDGDHHPB["PM_SERVER_FORCESAVE_CONFIRMATION"] as string);
                    return;
                }

                FFGMHCLBKIHMEFBOFGCGGCNIABLBICLJDHIO = new FileInfo(gcodePath).LastWriteTime;
                editorPath = LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.File.EditorPath;

                if (string.IsNullOrEmpty(editorPath))
                {
                    break;
                }

                NMGDMCGLHNPCBAAOHNBFFKCBOKAMBPPNGNFA = Process.Start(editorPath, "\"" + gcodePath + "\"");
                NMGDMCGLHNPCBAAOHNBFFKCBOKAMBPPNGNFA.WaitForExit();

            } while (false);

            if (FFGMHCLBKIHMEFBOFGCGGCNIABLBICLJDHIO != DateTime.MinValue)
            {
                ADKEHNLCAJPDOEKEPGGHEOHPENEHJDIAGBEH = new FileInfo(gcodePath).LastWriteTime;

                if (DateTime.Compare(FFGMHCLBKIHMEFBOFGCGGCNIABLBICLJDHIO, ADKEHNLCAJPDOEKEPGGHEOHPENEHJDIAGBEH) != 0)
                {
                    HandleSelectedFile();
                }
            }

            FFGMHCLBKIHMEFBOFGCGGCNIABLBICLJDHIO = DateTime.MinValue;
            ADKEHNLCAJPDOEKEPGGHEOHPENEHJDIAGBEH = DateTime.MinValue;
            NMGDMCGLHNPCBAAOHNBFFKCBOKAMBPPNGNFA = null;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSelectedFile()
        {

            if (JGFOBNDGIBJAIHDLCIKGCIGBNHEDPBDHAHMP != null)
            {
                UpdateGCodePath(LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetStringValue(CompositeID.GCODE));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectGCodeFile(GCodeControlViewModel gModel)
        {
            bool? selected;

            var openDialog = new OpenFileDialog();
            openDialog.Filter = "All files (*.*)|*.*";
            openDialog.Title = GetWindowTitleText();

            Nullable<bool> temp = openDialog.ShowDialog();
            selected = temp;

            if (selected == true && openDialog.FileName != string.Empty)
            {
                UpdateGCodePath(openDialog.FileName);
            }

            FFGMHCLBKIHMEFBOFGCGGCNIABLBICLJDHIO = DateTime.MinValue;
            ADKEHNLCAJPDOEKEPGGHEOHPENEHJDIAGBEH = DateTime.MinValue;
            NMGDMCGLHNPCBAAOHNBFFKCBOKAMBPPNGNFA = null;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetWindowTitleText()
        {
            StringBuilder sb = new StringBuilder();
            string gFile = Regex.Replace(LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.File.GCodeExtensions.ToString(), ",", "", RegexOptions.Compiled);
            gFile = Regex.Replace(gFile, ",", "", RegexOptions.Compiled);

            sb.Append(MHOLAKMDIDHNPJJNLJDECFCLGBHKJDGDHHPB["PM_WINDOWTITLE_GCODE"] as string);
            sb.Append(" " + gFile + " ");
            sb.Append(string.Concat(gFile, " "));
            sb.Append(MHOLAKMDIDHNPJJNLJDECFCLGBHKJDGDHHPB["PM_WINDOWTITLE_COLLECTIONSTATUS"] as string);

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
                recentsView.Owner = JFAOFCGEALJMJPIBPEGMPBPKHHEGKAMHIFMC;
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
                if (string.IsNullOrEmpty(gControlViewModel.DroppedGCodeText))
                {
                    PMExceptionHandler.Log("No Asc Data", PMExceptionHandler.Level.Debug);
                    return;
                }

                string tempFilePath = Path.Combine(PMConstants.ClientTempDirectoryPath, PMConstants.ClientTempGcodeFileName);
                if (File.Exists(tempFilePath))
                {
                    File.Delete(tempFilePath);
                }

                if (!Directory.Exists(PMConstants.ClientTempDirectoryPath))
                {
                    Directory.CreateDirectory(PMConstants.ClientTempDirectoryPath);
                }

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
                PMExceptionHandler.Log(ex.Message, PMExceptionHandler.Level.Warn);
            }

        }

#endregion

#region Utility Methods

        public void LoadFileAtStartup()
        {
            if (LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.StartupArgs != null)
            {

                if (LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.StartupArgs.ContainsKey(PMConstants.LoadFileArg))
                {
                    UtilityMethods.StartNewTask(LoadStartupFile, null);
                }

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGCodeFile(string filePath, bool isRetry = false)
        {
            string fullPath;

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

            if (!isRetry)
            {
                fullPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), filePath);
                LoadGCodeFile(fullPath, true);
            }
        }

#endregion

    }
}
