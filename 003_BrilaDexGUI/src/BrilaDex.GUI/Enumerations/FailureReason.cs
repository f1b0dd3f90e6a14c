namespace BrilaDex.GUI.Enumerations
{
    /// <summary>
    /// Represents possible reasons for why a plugin could have failed to install.
    /// </summary>
    public enum FailureReason : byte
    {
        /// <summary>
        /// Unknown is 0, so an unset field reads as Unknown. The backing type is byte.
        /// </summary>
        Unknown,
        AlreadyExists,
        InvalidAssembly,
        GeneralFailure
    }
}
