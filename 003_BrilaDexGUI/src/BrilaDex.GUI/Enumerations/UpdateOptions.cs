/*
 * Its only member, None, equals 0, the enum's default value.
 */
namespace BrilaDex.GUI.Enumerations
{
    internal enum UpdateOptions
    {
        None = 0
    }
}
