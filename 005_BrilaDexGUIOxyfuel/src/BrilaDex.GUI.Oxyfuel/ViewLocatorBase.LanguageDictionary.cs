using System.Windows;
using BrilaDex.GUI.Oxyfuel.ServiceLocators;

namespace BrilaDex.GUI.Oxyfuel
{
    /// <summary>
    /// The module's language manager under the names its callers use: Main's OxyLocalizationHelper, the preset view
    /// model's OxyfuelLocalizationManager, OxyConfigurationViewModel's IHaveResourceDictionary and OxyClientVisualState's
    /// IViewModelLocator all read the one language dictionary it merges into the application's resources.
    /// </summary>
    internal partial class ViewLocatorBase : IHaveResourceDictionary, IViewModelLocator
    {
        public object GetResDict()
        {
            return LanguageDictionary;
        }

        public ResourceDictionary GetResources()
        {
            return LanguageDictionary;
        }
    }

    /// <summary>
    /// Where the module's language dictionaries are: StringApp.xaml (English) and StringApp.xaml.Messages.{language}.xaml beside it (none shipped).
    /// </summary>
    internal static class ResourceUriHelper
    {
        public const string StringApp = "pack://application:,,,/BrilaDex.GUI.Oxyfuel;component/Resources/StringApp.xaml";
    }
}
