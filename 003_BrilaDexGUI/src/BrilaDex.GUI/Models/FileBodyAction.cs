using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace BrilaDex.GUI.Models
{
    /*!
     * \brief This class is used to carry the content of a file, identified by its hash.
     */
    [Serializable]
    public class FileBodyAction
    {
        #region Properties

        // Hash code of the file
        public byte[] Hash { get; set; }

        // File content
        public byte[] File { get; set; }

        #endregion

        #region Constructors

        /*!
         * \brief Constructor of FileBodyAction.
         * \param hash The hash code of the file.
         * \param file The file content.
         */
        public FileBodyAction(byte[] hash, byte[] file)
        {
            // Both arrays are stored by reference, not copied, so the caller should not reuse them
            // while this object is in use.
            this.Hash = hash;
            // Nothing ties File to Hash here, and a null or empty File is accepted.
            this.File = file;
        }

        /*!
         * \brief Default constructor of FileBodyAction.
         */
        public FileBodyAction() { }

        #endregion
    }
}
