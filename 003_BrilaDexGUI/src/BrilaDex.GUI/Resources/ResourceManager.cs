using System.Windows;

namespace BrilaDex.GUI.Resources
{
    /// <summary>
    /// Texts of the current language dictionary (App_Resources/Languages), by key, formatted with their arguments.
    /// </summary>
    public class ResourceManager
    {
        public string GetString(string key, params object[] args)
        {
            var text = Application.Current?.TryFindResource(key) as string ?? key;
            return args.Length == 0 ? text : string.Format(text, args);
        }
    }

    /// <summary>
    /// Language dictionary keys of the settings.
    /// </summary>
    public static class ConfigurationResources
    {
        public const string DefaultMacroName = "DefaultMacroName";
        public const string ServerCheckingFail = "ServerCheckingFail";
    }
}

namespace BrilaDex.GUI.Helpers
{
    using GalaSoft.MvvmLight.Ioc;
    using BrilaDex.GUI.Resources;

    public static class ResourceHelper
    {
        public static string GetString(string key, params object[] args) => SimpleIoc.Default.GetInstance<ResourceManager>().GetString(key, args);
    }
}
