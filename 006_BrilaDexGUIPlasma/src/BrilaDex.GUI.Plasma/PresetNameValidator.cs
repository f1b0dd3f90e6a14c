using System.IO;

namespace BrilaDex.GUI.Plasma
{
    /// <summary>
    /// A preset name is refused when it is empty, longer than 100 characters (TextLengthValidationRule) or holds a
    /// character a file name cannot hold.
    /// </summary>
    internal sealed class PresetNameValidator
    {
        internal const int MaxLength = 100;

        internal bool IsValid(string name)
        {
            return !string.IsNullOrWhiteSpace(name)
                && name.Length <= MaxLength
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
