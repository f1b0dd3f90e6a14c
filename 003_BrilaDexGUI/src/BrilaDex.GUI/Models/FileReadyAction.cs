using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace BrilaDex.GUI.Models
{
    /*!
     * \brief This class is used to announce that a file is ready to be transferred.
     */
    [Serializable]
    public class FileReadyAction
    {
        #region Properties

        // Header
        public CMDHeader Header { get; set; }

        // File size
        public uint FileSize { get; set; }

        // Hash code of the file
        public byte[] Hash { get; set; }

        // File length
        public uint FileLength { get; set; }

        // File path length
        public uint FilePathLength { get; set; }

        // File path
        public String FilePath { get; set; }
        #endregion

        #region Constructors

        /*!
         * \brief Constructor of FileReadyAction.
         * \param header The header that will be exported in this Command.
         */
        public FileReadyAction(CMDHeader header, uint fileSize, byte[] hash, uint fileLength, uint filePathLength, String filePath)
        {
            // Every argument is stored as given, with no validation.
            this.Header = header;
            this.FileSize = fileSize;
            this.Hash = hash;
            // FileLength is kept apart from FileSize, and this constructor does not compare the
            // two.
            this.FileLength = fileLength;
            // FilePathLength is not derived from FilePath, so the caller keeps the two consistent;
            // a null FilePath is also accepted.
            this.FilePathLength = filePathLength;
            this.FilePath = filePath;
        }

        /*!
         * \brief Default constructor of FileReadyAction.
         */
        public FileReadyAction() { }

        #endregion
    }
}
