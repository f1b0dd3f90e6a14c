using System.ComponentModel;
using System.Windows;

namespace BrilaDex.Plugins.Pendant.Helpers
{
    /// <summary>
    /// Closes a dialog with the DialogResult its view model sets.
    /// </summary>
    public static class DialogResultCloser
    {
        public static void Attach(Window dialog)
        {
            dialog.DataContextChanged += (s, e) =>
            {
                if (e.NewValue is INotifyPropertyChanged viewModel)
                    viewModel.PropertyChanged += (sender, args) =>
                    {
                        if (args.PropertyName == "DialogResult" && dialog.IsVisible)
                            dialog.DialogResult = (bool?)sender.GetType().GetProperty("DialogResult").GetValue(sender);
                    };
            };
        }
    }
}
