using BrilaDex.GUI.Plasma.Core;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.GUI.Plasma.Server
{
    /// <summary>
    /// The module's services registered by PlasmaViewModelLocator: its texts (the module's language dictionary).
    /// </summary>
    public class PlasmaServer
    {
        public object GetResources()
        {
            return SimpleIoc.Default.GetInstance<PlasmaLocalizationManager>().LanguageDictionary;
        }
    }
}
