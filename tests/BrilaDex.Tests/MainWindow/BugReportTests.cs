using System;
using System.IO;
using System.Linq;
using System.Text;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.ViewModels;
using Ionic.Zip;
using NLog;
using Xunit;

namespace BrilaDex.Tests.MainWindow
{
    /// <summary>
    /// The bug report command's output (BugReportViewModel, the DataContext of the window the command opens).
    /// </summary>
    public class BugReportTests
    {
        [Fact]
        public void ReportArchiveHoldsTheUsersTextAndTheClientLog()
        {
            var folder = Path.Combine(Path.GetTempPath(), "BugReportTests" + Guid.NewGuid().ToString("N"));
            var previous = LogManager.Configuration;
            try
            {
                PMExceptionHandler.PrepareLoggingConfiguration(Path.Combine(folder, "Logs"));
                PMExceptionHandler.LogMessage("spindle stalled at line 12");
                var report = new BugReportViewModel { Description = "The spindle stops.", Email = "user@example.com" }
                    .CreateReport(Path.Combine(folder, "Temp"));

                Assert.Equal(".zip", Path.GetExtension(report));
                using (var zip = ZipFile.Read(report))
                {
                    var text = Read(zip[BugReportViewModel.ReportTextName]);
                    Assert.Contains("The spindle stops.", text);
                    Assert.Contains("user@example.com", text);
                    var log = zip.Entries.Single(e => e.FileName.EndsWith(".log"));
                    Assert.Contains("spindle stalled at line 12", Read(log));
                }
            }
            finally
            {
                LogManager.Configuration = previous;
                Directory.Delete(folder, true);
            }
        }

        static string Read(ZipEntry entry)
        {
            using (var stream = new MemoryStream())
            {
                entry.Extract(stream);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
