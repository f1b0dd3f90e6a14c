/*
 * Loads a G-code file and, only if loading succeeds, reports the new path, gives the file's lines
 * to the parser connector from its first line, and forces low visualization quality for large
 * files.
 */
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.Shared.Models;
using VisualizationControl.VisualizationUserControl;

namespace BrilaDex.GUI.Core
{
    public partial class MainCore
    {
        public void LoadGCode(string fileName)
        {
            if (FileOperations.Instance.LoadGCodeFile(fileName))
            {
                OnFilePathChanged(GCodeFilesManager.GetStringValue((CompositeID)PMID.FilePathID));
                // Resets the parser position to zero so that parsing of the new lines starts at
                // the beginning.
                GCodeParserArrayConnector.CurStringNumber = 0;
                GCodeParserArrayConnector.GCodeArray = GCodeFilesManager.CurrentFile.Lines;

                // The limit is inclusive, so a file with exactly the maximum line count also
                // triggers the reduction.
                if (GCodeFilesManager.CurrentFile.LinesCount >= PMConstants.MaxGcodeLinesCountForReduceVisQuality)
                {
                    // The warning appears only when quality actually changes, so repeated large
                    // loads at low quality stay silent.
                    if (!VisualizationUserControl.VisualizationQuality.Equals(VisualizationQuality.Low))
                    {
                        UserMessageService.ShowClientWarning(AppResources[M._8DBADAEC] as string);
                        VisualizationUserControl.VisualizationQuality = VisualizationQuality.Low;
                    }
                }
            }
        }
    }
}
