using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace BrilaDex.GUI.Models
{
    /*!
     * \brief This class is used to close a file transfer, identified by the file hash.
     */
    [Serializable]
    public class FileCloseAction
    {
        #region Properties

        // Header
        public CMDHeader Header { get; set; }

        // Hash code of the file
        public byte[] Hash { get; set; }

        #endregion

        #region Constructors


        /*!
         * \brief Default constructor of FileCloseAction.
         */
        public FileCloseAction() { }

        #endregion
    }
}
