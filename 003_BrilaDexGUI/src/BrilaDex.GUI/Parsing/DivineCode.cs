namespace BrilaDex.GUI.Parsing
{
    /// <summary>
    /// Names of the variables of a "name=value" device descriptor, as DeviceDescriptorParser reads them.
    /// </summary>
    internal static class DivineCode
    {
        public const string COMPUTERNAME_HASHCODE = "ConnectionType";
        public const string CURRENT_MULTISAMPLE_HASHCODE = "SerialNumber";
        public const string MODEL_NUMBER_HASHCODE = "ModelName";
        public const string USER_DEFINED_NAME_HASHCODE = "UserDefinedName";
        public const string BUILD_COMPILATION_TIME_HASHCODE = "BuildTime";
        public const string PLAIN_SERVER_MASK_HASHCODE = "ServerIpMask";
        public const string PLAIN_SERVER_ADDRESS_HASHCODE = "ServerIpAddress";
        public const string PLAIN_ADDRESS_HASHCODE = "IpAddress";
        public const string RELEASE_VERSION_HASHCODE = "FirmwareVersion";
        public const string VERSION_GIT_HASHCODE = "VersionGit";
    }
}
