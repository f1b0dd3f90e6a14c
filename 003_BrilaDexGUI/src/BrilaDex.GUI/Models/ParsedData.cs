using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// A decoded server packet: its command and its content.
    /// </summary>
    public class ParsedData
    {
        public PMCommand Type { get; private set; }

        public object Content { get; private set; }

        public ParsedData(PMCommand type, object content)
        {
            Type = type;
            Content = content;
        }
    }
}
