using System.Globalization;
using BrilaDex.GUI.Plasma.Core;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.GUI.Plasma.Localization
{
    /// <summary>
    /// Sets the module's language (Main.Initialize): the module's language dictionary for the culture given.
    /// </summary>
    internal sealed class CultureInitializer
    {
        internal void Apply(CultureInfo culture)
        {
            if (!SimpleIoc.Default.IsRegistered<PlasmaLocalizationManager>())
                SimpleIoc.Default.Register<PlasmaLocalizationManager>();
            SimpleIoc.Default.GetInstance<PlasmaLocalizationManager>().SetCulture(culture);
        }
    }
}
