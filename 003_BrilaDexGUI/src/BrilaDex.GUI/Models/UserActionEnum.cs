namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// File actions a user action message carries (StrValAction: the action on its control, the file path as its value).
    /// </summary>
    public enum UserActionEnum
    {
        LoadPGMFile,
        OpenADXFile,
        SaveADXFile
    }
}
