using System;
using System.Collections.Generic;
using System.IO;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Persistence
{
    /// <summary>
    /// Kind of the file the user loaded, from its extension.
    /// </summary>
    public enum FileType
    {
        GCode,
        Ilt,
        Prt,
        Thc
    }

    /// <summary>
    /// Header values of a loaded file, read from its leading "; Name: value" comment lines.
    /// </summary>
    public class FileHeader
    {
        public string ApproxTimeProcessing { get; set; }
    }

    /// <summary>
    /// The file the user loaded: its path, kind and header.
    /// </summary>
    public class LoadedFile
    {
        public string Path { get; set; }

        public FileType FileType { get; set; }

        public FileHeader Header { get; } = new FileHeader();
    }

    /// <summary>
    /// Loads the file the user picked into PmControls.CurrentFile (lines, bytes, MD5) and announces it,
    /// so MainCore sends the ready-file message to the server.
    /// </summary>
    public class FileOperations
    {
        static readonly Lazy<FileOperations> _instance = new Lazy<FileOperations>(() => new FileOperations());

        public static FileOperations Instance => _instance.Value;

        /// <summary>
        /// Fires with true when a new file has been read and is ready to be sent to the server.
        /// </summary>
        public event EventHandler<EventArgs<bool>> NewFileLoaded;

        public bool FileLoaded { get; set; }

        public LoadedFile CurrentFile { get; private set; }

        /// <summary>
        /// The licence key in a licence file the user picked, sent to the server as is (DevLicenseKeyID).
        /// </summary>
        public string LoadLicenseFile(string path) => File.ReadAllText(path).Trim();

        /// <summary>
        /// Reads the file into PmControls.CurrentFile and the file path/line count controls, then raises NewFileLoaded.
        /// </summary>
        public void SetNewFileInfo(string path, bool localLinearization)
        {
            PmControls pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            byte[] bytes = File.ReadAllBytes(path);
            var lines = new List<GCodeString>();
            var file = new GCodeFile();
            using (var reader = new StreamReader(new MemoryStream(bytes)))
            {
                string text;
                while ((text = reader.ReadLine()) != null)
                {
                    if (UtilityMethods.IsNewContourStartLine(text))
                        file.ContourStartLines.Add(lines.Count);
                    lines.Add(new GCodeString(lines.Count, text));
                }
            }
            file.Lines = lines;
            file.LinesCount = lines.Count;
            file.FileBytes = bytes;
            file.Hash = UtilityMethods.GetHash(bytes);
            pmControls.CurrentFile = file;
            pmControls.SetStringValue(PMID.FilePathID, path);
            pmControls.SetValue(PMID.TotalStringsCountID, lines.Count);

            CurrentFile = new LoadedFile { Path = path, FileType = GetFileType(path) };
            FileLoaded = true;
            NewFileLoaded.Raise(this, new EventArgs<bool>(true));
        }

        public void ClearCurrentFileInfo()
        {
            FileLoaded = false;
            CurrentFile = null;
            SimpleIoc.Default.GetInstance<PmControls>().CurrentFile = new GCodeFile();
        }

        public void ReadFromIltFile() => ReadHeader();

        public void ReadFromPrtFile() => ReadHeader();

        public void ReadFromThcFile() => ReadHeader();

        private void ReadHeader()
        {
            foreach (string line in File.ReadLines(CurrentFile.Path))
            {
                string text = line.Trim();
                if (!text.StartsWith(";"))
                    break;
                int colon = text.IndexOf(':');
                if (colon > 0 && text.Substring(1, colon - 1).Trim() == nameof(FileHeader.ApproxTimeProcessing))
                    CurrentFile.Header.ApproxTimeProcessing = text.Substring(colon + 1).Trim();
            }
        }

        private static FileType GetFileType(string path)
        {
            FileType type;
            return Enum.TryParse(Path.GetExtension(path).TrimStart('.'), true, out type) ? type : FileType.GCode;
        }
    }
}
