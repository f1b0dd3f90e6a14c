using System;
using System.Windows;

namespace BrilaDex.GUI.Oxyfuel
{
    /// <summary>
    /// The module's resources that Main holds while it is loaded: its language dictionary (Resources/StringApp.xaml).
    /// </summary>
    public class ModuleResources
    {
        public ModuleResources()
        {
            Dictionary = new ResourceDictionary { Source = new Uri(ResourceUriHelper.StringApp, UriKind.RelativeOrAbsolute) };
        }

        public ResourceDictionary Dictionary { get; }
    }
}
