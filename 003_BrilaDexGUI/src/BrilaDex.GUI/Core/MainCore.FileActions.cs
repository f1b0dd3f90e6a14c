using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Persistence;

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// The file actions and the message service MainWindowViewModel.EventHandlers.cs reaches through MainCore, under the names of the
    /// version it was written for: a program (PGM) or project (ADX) file is opened as any file the user loads
    /// (FileOperations tells its kind from its extension), saving an ADX file writes the loaded file's contents.
    /// </summary>
    public partial class MainCore
    {
        internal MessageWindowService handler => IoC.MessageService;

        internal void OpenFile(string path) => UpdateGCodePath(path);

        internal void OpenADXFile(string path) => UpdateGCodePath(path);

        internal Task SaveADXFileAsync(string path, byte[] content) => Task.Run(() => File.WriteAllBytes(path, content));
    }

    internal static class FileOperationsItems
    {
        extension(FileOperations operations)
        {
            /// <summary>
            /// The contents of the loaded file, by the file.
            /// </summary>
            public Dictionary<LoadedFile, byte[]> ADXFileItems => new Dictionary<LoadedFile, byte[]>
            {
                { operations.CurrentFile, SimpleIoc.Default.GetInstance<PmControls>().CurrentFile.FileBytes }
            };
        }
    }
}
