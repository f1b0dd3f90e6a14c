using System.Windows;

namespace BrilaDex.GUI.Oxyfuel.ServiceLocators
{
    /// <summary>
    /// Gives the module's language dictionary (OxyClientVisualState reads its mode names from it); ViewLocatorBase is it.
    /// </summary>
    public interface IViewModelLocator
    {
        ResourceDictionary GetResources();
    }

    /// <summary>
    /// Keys of the module's language dictionary (Resources/StringApp.xaml) read in code.
    /// </summary>
    public static class ResKey
    {
        public const string OxyMode_Manual = "OxyMode_Manual";
        public const string OxyMode_Updown = "OxyMode_Updown";
        public const string OxyMode_ExternalZ = "OxyMode_ExternalZ";
    }
}
