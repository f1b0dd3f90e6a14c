/*
 * Exposes the four delay settings of the selected preset to data binding and builds the view model
 * from the service container. When no preset is selected, each property reads as 0 and ignores
 * writes. When the PMID entry asks for conversion, the getter converts from the preset's
 * DistanceUnits to the display units in the client settings, and the setter converts back before
 * comparing against Tolerance and storing. The constructor resolves dictionaries and services from
 * SimpleIoc.Default except at design time, and CloseWindow and HideOxyfuelPreset set
 * ChildWindowOpened to true and false respectively.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.ViewModels;
using DistanceUnits = BrilaDex.GUI.Shared.Enumerations.DistanceUnits;
using BrilaDex.GUI.Shared.Models;
using OxyfuelLocalizationManager = BrilaDex.GUI.Oxyfuel.ViewLocatorBase;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public partial class OxyfuelPresetViewModel : ViewModelBase
    {
        /// <summary>
        /// The preset stores the value in its own units while bindings see display units; the
        /// getter and setter pass the unit pair in opposite order to ConvertControlValue.
        /// </summary>
        public double PreheatDelay
        {
            get
            {
                // With nothing selected the field reads as 0, so the services are never touched.
                if (_selectedPreset == null)
                {
                    return 0;
                }
                // The per-setting PMID flag decides whether the value passes straight through.
                if (!PMID.OxyPreheatDelayID.UnitConversionNecessary)
                {
                    return _selectedPreset.PreheatDelay;
                }
                // Display units are read from client settings on every access rather than cached.
                DistanceUnits displayUnits = _pmControlsService.ClientSettings.System.DistanceUnits;
                DistanceUnits presetUnits = _selectedPreset.Metadata.DistanceUnits;
                return _pmControlsService.ConvertControlValue(presetUnits, displayUnits,
                    _selectedPreset.PreheatDelay, inversed: false);
            }
            set
            {
                // Writes with no selected preset are dropped silently.
                if (_selectedPreset == null)
                {
                    return;
                }
                double newValue;
                if (PMID.OxyPreheatDelayID.UnitConversionNecessary)
                {
                    DistanceUnits displayUnits = _pmControlsService.ClientSettings.System.DistanceUnits;
                    DistanceUnits presetUnits = _selectedPreset.Metadata.DistanceUnits;
                    newValue = _pmControlsService.ConvertControlValue(displayUnits, presetUnits, value, inversed: false);
                }
                else
                {
                    newValue = value;
                }
                // The comparison runs in preset units after conversion, using this view model's
                // Tolerance; the preset setter then applies its own DoubleValueDifference check
                // and raises its own notification.
                if (Math.Abs(_selectedPreset.PreheatDelay - newValue) < Tolerance)
                {
                    return;
                }
                _selectedPreset.PreheatDelay = newValue;
                // Bindings watch this view model's property rather than the preset's, so they need
                // this separate notification.
                RaisePropertyChanged("PreheatDelay");
            }
        }

        /// <summary>
        /// Same flow as PreheatDelay, keyed on PMID.OxyPreheatOffDelayID.
        /// </summary>
        public double PreheatOffDelay
        {
            get
            {
                if (_selectedPreset == null)
                {
                    return 0;
                }
                if (!PMID.OxyPreheatOffDelayID.UnitConversionNecessary)
                {
                    return _selectedPreset.PreheatOffDelay;
                }
                DistanceUnits displayUnits = _pmControlsService.ClientSettings.System.DistanceUnits;
                DistanceUnits presetUnits = _selectedPreset.Metadata.DistanceUnits;
                return _pmControlsService.ConvertControlValue(presetUnits, displayUnits,
                    _selectedPreset.PreheatOffDelay, inversed: false);
            }
            set
            {
                if (_selectedPreset == null)
                {
                    return;
                }
                double newValue;
                if (PMID.OxyPreheatOffDelayID.UnitConversionNecessary)
                {
                    DistanceUnits displayUnits = _pmControlsService.ClientSettings.System.DistanceUnits;
                    DistanceUnits presetUnits = _selectedPreset.Metadata.DistanceUnits;
                    newValue = _pmControlsService.ConvertControlValue(displayUnits, presetUnits, value, inversed: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(_selectedPreset.PreheatOffDelay - newValue) < Tolerance)
                {
                    return;
                }
                _selectedPreset.PreheatOffDelay = newValue;
                RaisePropertyChanged("PreheatOffDelay");
            }
        }

        /// <summary>
        /// Same flow as PreheatDelay, keyed on PMID.OxyBurningDelayID.
        /// </summary>
        public double BurningDelay
        {
            get
            {
                if (_selectedPreset == null)
                {
                    return 0;
                }
                if (!PMID.OxyBurningDelayID.UnitConversionNecessary)
                {
                    return _selectedPreset.BurningDelay;
                }
                DistanceUnits displayUnits = _pmControlsService.ClientSettings.System.DistanceUnits;
                DistanceUnits presetUnits = _selectedPreset.Metadata.DistanceUnits;
                return _pmControlsService.ConvertControlValue(presetUnits, displayUnits,
                    _selectedPreset.BurningDelay, inversed: false);
            }
            set
            {
                if (_selectedPreset == null)
                {
                    return;
                }
                double newValue;
                if (PMID.OxyBurningDelayID.UnitConversionNecessary)
                {
                    DistanceUnits displayUnits = _pmControlsService.ClientSettings.System.DistanceUnits;
                    DistanceUnits presetUnits = _selectedPreset.Metadata.DistanceUnits;
                    newValue = _pmControlsService.ConvertControlValue(displayUnits, presetUnits, value, inversed: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(_selectedPreset.BurningDelay - newValue) < Tolerance)
                {
                    return;
                }
                _selectedPreset.BurningDelay = newValue;
                RaisePropertyChanged("BurningDelay");
            }
        }

        /// <summary>
        /// Same flow as PreheatDelay, keyed on PMID.OxyCutOffDelayID.
        /// </summary>
        public double CutOffDelay
        {
            get
            {
                if (_selectedPreset == null)
                {
                    return 0;
                }
                if (!PMID.OxyCutOffDelayID.UnitConversionNecessary)
                {
                    return _selectedPreset.CutOffDelay;
                }
                DistanceUnits displayUnits = _pmControlsService.ClientSettings.System.DistanceUnits;
                DistanceUnits presetUnits = _selectedPreset.Metadata.DistanceUnits;
                return _pmControlsService.ConvertControlValue(presetUnits, displayUnits,
                    _selectedPreset.CutOffDelay, inversed: false);
            }
            set
            {
                if (_selectedPreset == null)
                {
                    return;
                }
                double newValue;
                if (PMID.OxyCutOffDelayID.UnitConversionNecessary)
                {
                    DistanceUnits displayUnits = _pmControlsService.ClientSettings.System.DistanceUnits;
                    DistanceUnits presetUnits = _selectedPreset.Metadata.DistanceUnits;
                    newValue = _pmControlsService.ConvertControlValue(displayUnits, presetUnits, value, inversed: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(_selectedPreset.CutOffDelay - newValue) < Tolerance)
                {
                    return;
                }
                _selectedPreset.CutOffDelay = newValue;
                RaisePropertyChanged("CutOffDelay");
            }
        }

        public OxyfuelPresetViewModel()
        {
            // In the designer the constructor stops here and leaves every service field unset.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Both casts throw InvalidCastException if a dictionary is not a ResourceDictionary;
            // one dictionary comes from the host and the other from the oxyfuel module.
            _hostLanguageDictionary = (ResourceDictionary)SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            _oxyfuelLanguageDictionary = (ResourceDictionary)SimpleIoc.Default.GetInstance<OxyfuelLocalizationManager>().LanguageDictionary;

            // Each of these types must already be registered in SimpleIoc.Default before this view
            // model is built, or GetInstance fails.
            _pmControlsService = SimpleIoc.Default.GetInstance<PmControls>();
            _configurationDataViewModel = SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();
            _visualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _parametersViewModel = SimpleIoc.Default.GetInstance<ParametersViewModel>();
            _preheatViewModel = SimpleIoc.Default.GetInstance<PreheatViewModel>();
            _cuttingViewModel = SimpleIoc.Default.GetInstance<CuttingViewModel>();
            // The library is created here rather than taken from the container, so each view model
            // gets its own instance.
            _presetLibrary = new Library.OxyPresetLibrary();
            _accessControl = SimpleIoc.Default.GetInstance<AccessControlViewModel>();

            _newNameHistory = new ObservableCollection<string>();

            // The delegates are created once and stored; this constructor does not attach them to
            // any event.
            _presetUpdatedFromClientHandler = OnPresetUpdatedFromClient;
            _clientSettingsSavedHandler = OnClientSettingsSaved;
        }

        #region Methods
        /// <summary>
        /// Marks a child window as opened, focuses the window's default element if one is attached,
        /// then refreshes PresetIsSelected and restores the common settings.
        /// </summary>
        private void CloseWindow(RoutedEventArgs d)
        {
            _visualState.ChildWindowOpened = true;
            // The cast throws InvalidCastException when the event did not start on a Window.
            var win = (Window)d.OriginalSource;
            // The as cast yields null when the attached property is unset or holds something other
            // than a FrameworkElement.
            _defaultFocusedElement = win.GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;
            if (_defaultFocusedElement != null)
            {
                _defaultFocusedElement.Focus();
            }
            else
            {
                // With no default element, an empty capture is recorded at SILENT level and focus
                // stays where it is.
                PMExceptionHandler.Capture("", PMExceptionHandler.Level.SILENT, "");
            }
            // The selection flag is recomputed before RestoreCommonSettings runs.
            PresetIsSelected = _selectedPreset != null;
            RestoreCommonSettings();
        }

        private void HideOxyfuelPreset()
        {
            _visualState.ChildWindowOpened = false;
        }
        #endregion
    }
}
