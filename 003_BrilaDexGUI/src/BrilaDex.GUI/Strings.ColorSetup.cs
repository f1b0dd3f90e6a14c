namespace BrilaDex.GUI
{
    public static partial class Strings
    {
        // names of the background colour properties ColorSetupViewModel raises
        public const string PrimaryBackgroundColorPropertyName = "PrimaryBackgroundColor";
        public const string PrimaryBackgroundColorHexPropertyName = "PrimaryBackgroundColorHex";
        public const string SecondaryBackgroundColorPropertyName = "SecondaryBackgroundColor";
        public const string SecondaryBackgroundHexPropertyName = "SecondaryBackgroundHex";
        public const string DisabledPrimaryBackgroundColorPropertyName = "DisabledPrimaryBackgroundColor";
        public const string DisabledPrimaryBackgroundColorHexPropertyName = "DisabledPrimaryBackgroundColorHex";
    }
}
