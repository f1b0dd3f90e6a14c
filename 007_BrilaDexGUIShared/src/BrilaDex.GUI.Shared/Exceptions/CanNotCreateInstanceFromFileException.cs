using System;

namespace BrilaDex.GUI.Shared.Exceptions
{
    /// <summary>
    /// A document can't be made from a file: the file is missing, unreadable, or not of the document's type.
    /// </summary>
    public class CanNotCreateInstanceFromFileException : Exception
    {
        public CanNotCreateInstanceFromFileException(string filePath, Exception innerException = null)
            : base("Can not create a document from " + filePath, innerException)
        {
            FilePath = filePath;
        }

        public string FilePath { get; }
    }
}
