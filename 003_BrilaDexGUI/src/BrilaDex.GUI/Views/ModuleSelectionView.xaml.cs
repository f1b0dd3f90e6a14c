using System.ComponentModel;
using System.Windows;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Lets the user pick the machine module to start (DataContext: ModuleSelectionViewModel); closes with the view model's DialogResult.
    /// </summary>
    public partial class ModuleSelectionView : Window
    {
        public ModuleSelectionView()
        {
            InitializeComponent();
            DataContextChanged += (s, e) =>
            {
                var viewModel = e.NewValue as ModuleSelectionViewModel;
                if (viewModel != null)
                    viewModel.PropertyChanged += OnViewModelPropertyChanged;
            };
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ModuleSelectionViewModel.DialogResult))
                DialogResult = ((ModuleSelectionViewModel)sender).DialogResult;
        }
    }
}
