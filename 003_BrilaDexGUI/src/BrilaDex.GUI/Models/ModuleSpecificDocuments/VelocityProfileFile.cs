using BrilaDex.GUI.Models.SystemDocuments;
using BrilaDex.GUI.Models.Systems;
using BrilaDex.GUI.Shared.Exceptions;

namespace BrilaDex.GUI.Models.ModuleSpecificDocuments
{
    /// <summary>
    /// Helpful identification of a type of document
    /// </summary>
    public class VelocityProfileFile : BaseFile
    {
        #region string

        /// <summary>
        /// The file name to be stored as
        /// </summary>
        public const string ProfileFilename = "Profile.csv";

        #endregion string

        #region Constructors

        /// <summary>
        /// Creates an instance of this type of file type.
        /// Used when creating a new instance of this file type.
        /// </summary>
        public VelocityProfileFile()
            : base()
        {
            // A new file always takes the fixed name Profile.csv. The path constructor leaves
            // naming to the base class, so code that looks the file up by name can rely on
            // ProfileFilename.
            Filename = ProfileFilename;
        }

        /// <summary>
        /// Creates an instance using specified file at the specified location
        /// </summary>
        /// <param name="filepath"></param>
        /// <exception cref="CanNotCreateInstanceFromFileException">Thrown when <paramref name="filepath" /> does not contain matching file type we require or file has been corrupted.</exception>
        public VelocityProfileFile(string filepath)
            : base(filepath)
        {
        }

        #endregion Constructors
    }
}
