using System;
using System.IO;
using BrilaDex.GUI.Shared.Exceptions;

namespace BrilaDex.GUI.Models.SystemDocuments
{
    /// <summary>
    /// A document kept as a file: a new one has only the name it is to be stored as, one made from a file
    /// holds that file's path, name and contents.
    /// </summary>
    public abstract class BaseFile
    {
        /// <summary>
        /// The file name the document is stored as.
        /// </summary>
        public string Filename { get; protected set; }

        /// <summary>
        /// Where the document was read from (empty for a new document).
        /// </summary>
        public string FilePath { get; }

        /// <summary>
        /// The file's contents.
        /// </summary>
        public byte[] Content { get; }

        /// <summary>
        /// A new document of this type.
        /// </summary>
        protected BaseFile()
        {
            FilePath = string.Empty;
            Content = new byte[0];
        }

        /// <summary>
        /// The document in the file at filepath.
        /// </summary>
        /// <exception cref="CanNotCreateInstanceFromFileException">The file can't be read.</exception>
        protected BaseFile(string filepath)
        {
            try
            {
                Content = File.ReadAllBytes(filepath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                throw new CanNotCreateInstanceFromFileException(filepath, ex);
            }

            FilePath = filepath;
            Filename = Path.GetFileName(filepath);
        }
    }
}

namespace BrilaDex.GUI.Models.Systems
{
    // The namespace VelocityProfileFile.cs imports; this product keeps no type of its own in it.
}
