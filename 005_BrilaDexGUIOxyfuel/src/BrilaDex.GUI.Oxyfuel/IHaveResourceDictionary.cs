namespace BrilaDex.GUI.Oxyfuel
{
    /// <summary>
    /// Gives the module's language dictionary (OxyConfigurationViewModel reads its mode names from it); ViewLocatorBase is it.
    /// </summary>
    public interface IHaveResourceDictionary
    {
        object GetResDict();
    }
}
