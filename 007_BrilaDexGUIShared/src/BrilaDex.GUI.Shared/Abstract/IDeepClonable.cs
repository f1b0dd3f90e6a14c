namespace BrilaDex.GUI.Shared.Abstract
{
    /// <summary>
    /// A settings object that hands out an independent copy of itself.
    /// </summary>
    public interface IDeepClonable<T>
    {
        T DeepClone();
    }
}
