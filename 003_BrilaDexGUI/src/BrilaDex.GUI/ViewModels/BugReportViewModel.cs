using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Ionic.Zip;
using NLog;
using NLog.Targets;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The bug report window (BugReportView): what the user writes and the address to answer to. Send packs them with
    /// the client's log and the local server's logs into a report archive in the client's temporary folder, and hands
    /// the archive to the bug reporter (ClientSettings.File.BugReportPath), or shows it in its folder when there is none.
    /// </summary>
    public class BugReportViewModel : ViewModelBase
    {
        /// <summary>
        /// The entry of the archive holding the user's text.
        /// </summary>
        public const string ReportTextName = "report.txt";

        private string _description = string.Empty;
        private string _email = string.Empty;
        private ICommand _sendReportCommand;

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value ?? string.Empty;
                RaisePropertyChanged(nameof(Description));
            }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                _email = value ?? string.Empty;
                RaisePropertyChanged(nameof(Email));
            }
        }

        /// <summary>
        /// Writes and hands on the report, then closes the window (its parameter).
        /// </summary>
        public ICommand SendReportCommand
        {
            get { return _sendReportCommand ?? (_sendReportCommand = new RelayCommand<Window>(SendReport)); }
        }

        /// <summary>
        /// Writes the report archive into the folder: the user's text with the program's version and system, the
        /// client's current log and the local server's logs that exist. Returns the archive's path.
        /// </summary>
        public string CreateReport(string folder)
        {
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, PMConstants.ReportFileNameBase + DateTime.Now.ToString("_yyyyMMdd_HHmmss") + PMConstants.ReportArchiveExtension);

            var text = new StringBuilder()
                .AppendLine("Version: " + Assembly.GetExecutingAssembly().GetName().Version)
                .AppendLine("System: " + Environment.OSVersion)
                .AppendLine("Date: " + DateTime.Now.ToString("u"))
                .AppendLine("Contact: " + Email)
                .AppendLine()
                .AppendLine(Description)
                .ToString();

            var serverFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), PMConstants.ProfileDirectory);
            using (var zip = new ZipFile())
            {
                zip.AddEntry(ReportTextName, text, Encoding.UTF8);
                foreach (var log in new[] { ClientLogFile(), Path.Combine(serverFolder, PMConstants.ServerLogFileName), Path.Combine(serverFolder, PMConstants.CurrentGCodeLogFileName) })
                {
                    if (log != null && File.Exists(log))
                        zip.AddEntry(Path.GetFileName(log), ReadShared(log));
                }
                zip.Save(path);
            }
            return path;
        }

        private void SendReport(Window window)
        {
            var report = CreateReport(PMConstants.ClientTempDirectoryPath);
            var reporter = SimpleIoc.Default.GetInstance<PmControls>().ClientSettings.File.BugReportPath;
            if (!string.IsNullOrEmpty(reporter) && File.Exists(reporter))
                Process.Start(reporter, "\"" + report + "\"");
            else
                Process.Start("explorer.exe", "/select,\"" + report + "\"");

            if (window != null)
                window.DialogResult = true;
        }

        /// <summary>
        /// Today's file of the client's log (PMExceptionHandler's file target).
        /// </summary>
        private static string ClientLogFile()
        {
            var target = LogManager.Configuration?.FindTargetByName<FileTarget>("file");
            return target?.FileName.Render(new LogEventInfo { TimeStamp = DateTime.Now });
        }

        /// <summary>
        /// A log's contents while its writer may still hold it open.
        /// </summary>
        private static byte[] ReadShared(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
