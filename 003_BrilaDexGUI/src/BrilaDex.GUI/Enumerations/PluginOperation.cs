/*
 * Names plugin operations; its single member, Install, carries the value 1.
 */
namespace BrilaDex.GUI.Enumerations
{
    internal enum PluginOperation
    {
        Install = 1
    }
}
