using System.Collections.Generic;

namespace BrilaDex.GUI.Models
{
    public partial class SoftwareInfo
    {
        /// <summary>
        /// Release notes by version, then by language; empty until the version list brings some.
        /// </summary>
        private void CreateDefaultNotes()
        {
            NotesTexts = new Dictionary<string, Dictionary<string, string>>();
        }
    }
}
