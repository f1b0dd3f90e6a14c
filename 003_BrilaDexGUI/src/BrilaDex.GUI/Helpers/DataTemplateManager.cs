using System;
using System.Windows;

namespace BrilaDex.GUI.Helpers
{
    /// <summary>
    /// The one way a module's views are shown: a module maps each of its view models to its view, and WPF
    /// draws the view wherever that view model is content (a ContentControl, a tab, a list item).
    /// The module's main view is the template of the host's MainWindowViewModel, which MainWindow shows.
    /// </summary>
    public class DataTemplateManager
    {
        public void RegisterDataTemplate(Type viewModelType, Type viewType)
        {
            var template = new DataTemplate(viewModelType) { VisualTree = new FrameworkElementFactory(viewType) };
            Application.Current.Resources[template.DataTemplateKey] = template;
        }
    }
}
