using System;
using System.Linq;
using System.Windows.Input;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Models;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.Plugins.Pendant.ViewModels
{
    /// <summary>
    /// The settings window of the device chosen in the main window: it hosts the device's settings view model
    /// (key: the device's PendantInputType) and hands its new settings on when the user confirms them.
    /// </summary>
    public class PendantSettingsViewModel : ViewModelBase
    {
        private readonly PendantDevice device;
        private bool _settingsChanged;
        private bool? _dialogResult;
        private ICommand _settingsOKCommand;
        private ICommand _settingsCancelCommand;

        public event EventHandler<EventArgs<object>> SettingsToApplyReady;

        public EventHandler<EventArgs<CoreEventContext>> CoreEventsHandler { get; }

        public IPendantSettingsViewModel DeviceSettingsViewModel { get; }

        public bool SettingsChanged
        {
            get { return _settingsChanged; }
            set { _settingsChanged = value; RaisePropertyChanged("SettingsChanged"); }
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; RaisePropertyChanged("DialogResult"); }
        }

        public ICommand SettingsOKCommand => _settingsOKCommand ?? (_settingsOKCommand = new RelayCommand(SettingsOK));

        public ICommand SettingsCancelCommand => _settingsCancelCommand ?? (_settingsCancelCommand = new RelayCommand(() => DialogResult = false));

        public PendantSettingsViewModel()
        {
            CoreEventsHandler = HandleCoreEvents;
            device = SimpleIoc.Default.GetInstance<PendantMainViewModel>().SelectedDevice;
            if (device == null || device.Type != PendantInputType.ObneVik)
                return;

            var key = device.Type.ToString();
            if (!SimpleIoc.Default.IsRegistered<IPendantSettingsViewModel>(key))
                SimpleIoc.Default.Register<IPendantSettingsViewModel>(() => new ObneVikSettingsViewModel(), key);
            DeviceSettingsViewModel = SimpleIoc.Default.GetInstance<IPendantSettingsViewModel>(key);
            DeviceSettingsViewModel.Initialize(this);
            DeviceSettingsViewModel.UpdateSettings(device.DeviceInfo);
        }

        private void HandleCoreEvents(object sender, EventArgs<CoreEventContext> args)
        {
            if (args.Data.EventType != CoreEventType.SupportedDevices || DeviceSettingsViewModel == null)
                return;
            var found = (args.Data.Payload as System.Collections.Generic.List<PendantDevice>)?.FirstOrDefault(d => d.InterfacePath == device.InterfacePath);
            if (found != null)
                GUI.Shared.Helpers.HelperMethods.RunInDispatcherThread(() => DeviceSettingsViewModel.UpdateSettings(found.DeviceInfo));
        }

        private void SettingsOK()
        {
            var settings = DeviceSettingsViewModel?.GetSettingsToApply();
            if (settings != null)
                SettingsToApplyReady?.Invoke(this, new EventArgs<object>(settings));
            DialogResult = true;
        }
    }

    /// <summary>
    /// The new-profile dialog: its name and the profile of the device to copy (the first entry, "no profile", gives the default one).
    /// </summary>
    public class AddNewProfileViewModel : ViewModelBase
    {
        private string _profileName;
        private bool? _dialogResult;
        private ICommand _okCommand;
        private ICommand _cancelCommand;

        public System.ComponentModel.ICollectionView AvailableProfilesView { get; }

        public string ProfileName
        {
            get { return _profileName; }
            set { _profileName = value; RaisePropertyChanged("ProfileName"); (_okCommand as RelayCommand)?.RaiseCanExecuteChanged(); }
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; RaisePropertyChanged("DialogResult"); }
        }

        public ICommand OKCommand => _okCommand ?? (_okCommand = new RelayCommand(() => DialogResult = true, () => !string.IsNullOrWhiteSpace(ProfileName)));

        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(() => DialogResult = false));

        public AddNewProfileViewModel()
        {
            AvailableProfilesView = new System.Windows.Data.CollectionViewSource
            {
                Source = SimpleIoc.Default.GetInstance<PendantMainViewModel>().AvailableProfiles.ToList()
            }.View;
            AvailableProfilesView.MoveCurrentToFirst();
        }
    }
}
