using System.Collections.Generic;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The constructor ClientVisualState lacks: its services, its dependency map and the handlers its members name.
    /// </summary>
    public partial class ClientVisualState
    {
        public ClientVisualState()
        {
            _pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            _localizationManager = SimpleIoc.Default.GetInstance<LocalizationManager>();
            _sharedVisualState = SimpleIoc.Default.GetInstance<SharedVisualState>();
            _accessControl = SimpleIoc.Default.GetInstance<AccessControlViewModel>();
            _dependancyMap = DependancyMap();
            _controlsUpdatedEventHandler = OnControlsUpdated;
            _sharedVisualState.PropertyChanged += OnPropertyChanged;
            _localizationManager.OnLanguageChanged += UserSettingsLoaded;
        }
    }
}
