/*
 * Names a configuration source; its single member, File, is valued 1.
 */
namespace BrilaDex.GUI.Enumerations
{
    internal enum ConfigurationSource
    {
        File = 1
    }
}
