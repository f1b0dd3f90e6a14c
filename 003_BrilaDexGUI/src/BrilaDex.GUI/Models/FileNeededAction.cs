using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace BrilaDex.GUI.Models
{
    /*!
     * \brief This class is used to request a file, identified by its hash.
     */
    [Serializable]
    public class FileNeededAction
    {
        #region Properties

        // Header
        public CMDHeader Header { get; set; }

        // Hash code of the file
        public byte[] Hash { get; set; }

        #endregion

        #region Constructors


        /*!
         * \brief Default constructor of FileNeededAction.
         */
        public FileNeededAction() { }

        #endregion
    }
}
