using System.IO;
using System.Security.Cryptography;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.Shared.Models;
using GalaSoft.MvvmLight.Ioc;
using Xunit;

namespace BrilaDex.Tests.MainCore
{
    /// <summary>
    /// The send-G-code job's first step: a picked file read into the controls store and announced (MainCore then sends ResumePrep).
    /// </summary>
    public class FileOperationsTests
    {
        [Fact]
        public void LoadedFileFillsTheStoreAndIsAnnounced()
        {
            if (!SimpleIoc.Default.IsRegistered<PmControls>())
                SimpleIoc.Default.Register<PmControls>();
            PmControls pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            string path = Path.Combine(Path.GetTempPath(), "FileOperationsTests.nc");
            File.WriteAllText(path, "G0 X0 Y0\nG1 X10 F100\nM30\n");
            bool? announced = null;
            FileOperations.Instance.NewFileLoaded += (s, e) => announced = e.Data;

            FileOperations.Instance.SetNewFileInfo(path, false);

            byte[] bytes = File.ReadAllBytes(path);
            Assert.True(announced);
            Assert.True(FileOperations.Instance.FileLoaded);
            Assert.Equal(FileType.GCode, FileOperations.Instance.CurrentFile.FileType);
            Assert.Equal(3, pmControls.CurrentFile.LinesCount);
            Assert.Equal(bytes, pmControls.CurrentFile.FileBytes);
            Assert.Equal(MD5.Create().ComputeHash(bytes), pmControls.CurrentFile.Hash);
            Assert.Equal(path, pmControls.GetStringValue(PMID.FilePathID));
            Assert.Equal(3, pmControls.GetValue(PMID.TotalStringsCountID));

            FileOperations.Instance.ClearCurrentFileInfo();
            Assert.False(FileOperations.Instance.FileLoaded);
        }

        [Fact]
        public void ARapidMoveToXYZStartsAContour()
        {
            if (!SimpleIoc.Default.IsRegistered<PmControls>())
                SimpleIoc.Default.Register<PmControls>();
            string path = Path.Combine(Path.GetTempPath(), "ContourStart.nc");
            File.WriteAllText(path, "G1 X10 F100\nG0 X1Y2Z3\nM30\n");

            FileOperations.Instance.SetNewFileInfo(path, false);

            Assert.Equal(new[] { 1 }, SimpleIoc.Default.GetInstance<PmControls>().CurrentFile.ContourStartLines);
            FileOperations.Instance.ClearCurrentFileInfo();
        }
    }
}
