using System.ComponentModel;
using System.Windows;

namespace BrilaDex.Plugins.Pendant.Views
{
    /// <summary>
    /// Dialog whose view model closes it through its DialogResult.
    /// </summary>
    public partial class PendantSettingsView : Window
    {
        public PendantSettingsView()
        {
            InitializeComponent();
            DataContextChanged += (s, e) =>
            {
                if (e.NewValue is INotifyPropertyChanged viewModel)
                    viewModel.PropertyChanged += CloseOnDialogResult;
            };
        }

        private void CloseOnDialogResult(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DialogResult" && IsVisible)
                DialogResult = (bool?)sender.GetType().GetProperty("DialogResult").GetValue(sender);
        }
    }
}
