using System.Collections.Generic;
using System.Windows;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The exit options MainWindowViewModel.MainWindowClosing offers: 0 closes BrilaDex, 1 also shuts the server down.
    /// </summary>
    public partial class CloseViewModel
    {
        public CloseViewModel(int defaultExitOption)
        {
            _closeVariants = new List<CloseVariant>
            {
                new CloseVariant(0, Text("CloseVariantClientName"), Text("CloseVariantClientDescription")),
                new CloseVariant(1, Text("CloseVariantServerName"), Text("CloseVariantServerDescription"))
            };
            _selectedVariant = defaultExitOption >= 0 && defaultExitOption < _closeVariants.Count ? defaultExitOption : 0;
        }

        private static string Text(string key) => Application.Current.TryFindResource(key) as string;
    }
}
