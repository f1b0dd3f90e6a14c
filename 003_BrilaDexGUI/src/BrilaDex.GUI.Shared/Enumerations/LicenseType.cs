namespace BrilaDex.GUI.Enumerations
{
    public enum LicenseType
    {
        Undefined = -1,

        Lite = 0,

        Standart = 1,

        Professional = 2
    }
}
