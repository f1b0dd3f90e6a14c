/*
 * Lists dialog actions; its single member, Close, carries the value 2.
 */
namespace BrilaDex.GUI.Enumerations
{
    internal enum DialogAction
    {
        Close = 2
    }
}
