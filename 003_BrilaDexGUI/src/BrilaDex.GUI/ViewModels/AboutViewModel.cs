using System.Windows;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The product's title the main window's title and the about window show, from the language dictionary.
    /// </summary>
    public static class AboutViewModel
    {
        public static object Title => Application.Current?.TryFindResource("AboutTitle");
    }
}
