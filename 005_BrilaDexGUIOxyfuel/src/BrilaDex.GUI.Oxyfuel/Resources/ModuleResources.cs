using System;
using System.Windows;

namespace BrilaDex.GUI.Oxyfuel
{
    /// <summary>
    /// The module's resources that Main holds while it is loaded: its language dictionary (Resources/StringApp.xaml).
    /// </summary>
    public class ModuleResources : ResourceDictionary
    {
        public ModuleResources()
        {
            Source = new Uri(ResourceUriHelper.StringApp, UriKind.RelativeOrAbsolute);
        }
    }
}
