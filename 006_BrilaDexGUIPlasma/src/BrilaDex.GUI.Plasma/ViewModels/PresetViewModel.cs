using System;
using System.ComponentModel;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;

using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Plasma.Core;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Plasma.Enumerations;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    /// <summary>
    /// View model of the preset page.
    /// </summary>
    public partial class PresetViewModel : ViewModelBase
    {
        #region Properties
        #region Public properties
        /// <summary>
        /// Gets whether the button "btnSmartBurnHeightMinus" is enabled.
        /// </summary>
        public bool BtnSmartBurnHeightMinusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnSmartBurnHeightMinus".
        /// </summary>
        public bool BtnSmartBurnHeightMinusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnSmartBurnHeightPlus" is enabled.
        /// </summary>
        public bool BtnSmartBurnHeightPlusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnSmartBurnHeightPlus".
        /// </summary>
        public bool BtnSmartBurnHeightPlusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnRegulationSpeedMinus" is enabled.
        /// </summary>
        public bool BtnRegulationSpeedMinusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnRegulationSpeedMinus".
        /// </summary>
        public bool BtnRegulationSpeedMinusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnRegulationSpeedPlus" is enabled.
        /// </summary>
        public bool BtnRegulationSpeedPlusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnRegulationSpeedPlus".
        /// </summary>
        public bool BtnRegulationSpeedPlusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnRegulationSpeedMinMinus" is enabled.
        /// </summary>
        public bool BtnRegulationSpeedMinMinusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnRegulationSpeedMinMinus".
        /// </summary>
        public bool BtnRegulationSpeedMinMinusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnRegulationSpeedMinPlus" is enabled.
        /// </summary>
        public bool BtnRegulationSpeedMinPlusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnRegulationSpeedMinPlus".
        /// </summary>
        public bool BtnRegulationSpeedMinPlusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnTubeDiameterMinus" is enabled.
        /// </summary>
        public bool BtnTubeDiameterMinusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnTubeDiameterMinus".
        /// </summary>
        public bool BtnTubeDiameterMinusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnTubeDiameterPlus" is enabled.
        /// </summary>
        public bool BtnTubeDiameterPlusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnTubeDiameterPlus".
        /// </summary>
        public bool BtnTubeDiameterPlusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnArcSlowdownRadiusMinus" is enabled.
        /// </summary>
        public bool BtnArcSlowdownRadiusMinusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnArcSlowdownRadiusMinus".
        /// </summary>
        public bool BtnArcSlowdownRadiusMinusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnArcSlowdownRadiusPlus" is enabled.
        /// </summary>
        public bool BtnArcSlowdownRadiusPlusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnArcSlowdownRadiusPlus".
        /// </summary>
        public bool BtnArcSlowdownRadiusPlusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnArcSlowdownPercentMinus" is enabled.
        /// </summary>
        public bool BtnArcSlowdownPercentMinusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnArcSlowdownPercentMinus".
        /// </summary>
        public bool BtnArcSlowdownPercentMinusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnArcSlowdownPercentPlus" is enabled.
        /// </summary>
        public bool BtnArcSlowdownPercentPlusEnabled { get { return true; } }

        /// <summary>
        /// Gets or sets the state of the button "btnArcSlowdownPercentPlus".
        /// </summary>
        public bool BtnArcSlowdownPercentPlusState
        {
            get { return false; }
            set
            {

            }
        }

        /// <summary>
        /// Gets whether the button "btnDeletePreset" is enabled.
        /// </summary>
        public bool BtnDeletePresetEnabled { get { return this.presetIsSelected; } }

        /// <summary>
        /// Gets whether the button "btnSavePreset" is enabled.
        /// </summary>
        public bool BtnSavePresetEnabled { get { return this.presetIsSelected; } }

        /// <summary>
        /// Gets whether the button "btnCreatePresetCopy" is enabled.
        /// </summary>
        public bool BtnCreatePresetCopyEnabled { get { return this.presetIsSelected; } }

        /// <summary>
        /// Gets whether the button "btnApplyForEach" is enabled.
        /// </summary>
        public bool BtnApplyForEachEnabled { get { return this.presetIsSelected; } }

        /// <summary>
        /// Gets whether the button "btnSelectPreset" is enabled.
        /// </summary>
        public bool BtnSelectPresetEnabled { get { return this.presetIsSelected && !this.accessControl.ClientReadonly; } }

        /// <summary>
        /// Gets whether the button "btnLBnavigation" is enabled.
        /// </summary>
        public bool BtnLBnavigationEnabled { get { return this.presetIsSelected; } }

        /// <summary>
        /// Gets or sets the state of the button "chbApplyForEach".
        /// </summary>
        public bool BtnApplyForEachState
        {
            get { return this.applyForEachState; }
            set
            {
                // Unlike NewNameIsValid, this raises the notification even when the value is
                // unchanged.
                this.applyForEachState = value;
                RaisePropertyChanged("BtnApplyForEachState");
            }
        }

        /// <summary>
        /// Gets whether the name of the preset to be added is valid or not.
        /// </summary>
        public bool NewNameIsValid
        {
            get { return this.newNameIsValid; }
            private set
            {
                // An unchanged value returns early, so no notification is raised.
                if (this.newNameIsValid == value)
                    return;
                else
                {
                    this.newNameIsValid = value;
                    RaisePropertyChanged("BtnSavePresetEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the new name of the preset to be added.
        /// </summary>
        public string PresetNewName
        {
            get { return this.presetNewName; }
            set
            {
                this.presetNewName = value;
                RaisePropertyChanged("PresetNewName");
            }
        }
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PresetViewModel class.
        /// </summary>
        public PresetViewModel()
        {
            // In the designer the constructor stops here. No service, dictionary, collection or
            // handler below is set, so design-time code must not touch them.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            #region Services
            this.ClientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            this.moveParamsVM = SimpleIoc.Default.GetInstance<MoveParamsViewModel>();
            this.regulationParamsVM = SimpleIoc.Default.GetInstance<RegulationParamsViewModel>();
            // The validator is created here rather than taken from the container, so each instance
            // of this view model has its own.
            this.presetNameValidator = new PresetNameValidator();
            this.pmControls = SimpleIoc.Default.GetInstance<PmControls>();
            this.accessControl = SimpleIoc.Default.GetInstance<AccessControlViewModel>();
            this.settingsVM = SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();
            #endregion

            // Plasma-specific messages, such as MSG_SELECT_PRESET_UNAVAILABLE, are looked up in
            // this dictionary. General ones come from the core localization manager below.
            this.plasmaLanguageDictionary = SimpleIoc.Default.GetInstance<PlasmaLocalizationManager>().LanguageDictionary;
            // The dictionary reference is read once, at construction.
            this.rssLanguageDictionary = SimpleIoc.Default.GetInstance<BrilaDex.GUI.Core.LocalizationManager>().CurrentDictionary;
            this.alertedAttributes = new ObservableCollection<string>();

            // Both handlers are built once and kept in fields; they call
            // OnCuttingParametersChanged and OnSettingsUpdated.
            this._ReplaceParametersHandler = new EventHandler<EventArgs<List<CuttingParameterType>>>(OnCuttingParametersChanged);
            this._SettingsUpdatedEventHandler = new EventHandler<SettingsUpdatedEventArgs>(OnSettingsUpdated);
        }
        #endregion

        /// <summary>
        /// This method applies the behaviours that can't be defined in the XAML.
        /// </summary>
        /// <param name="d">The event data of the loaded window.</param>
        private void XamlBehaviour(RoutedEventArgs d)
        {
            // This is set on load and cleared in OnUnloadedMainWindow; the two must stay paired.
            this.ClientVisualState.ChildWindowOpened = true;
            // This cast throws if the event source is not a Window. The "as" cast gives null when
            // the attached property is unset or holds something other than a FrameworkElement.
            this.defaultElement = ((Window)d.Source).GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;
            if(this.defaultElement != null)
            {
                this.defaultElement.Focus();
            }
            else
            {
                // A missing default element is only reported; loading goes on and the selection
                // state is still refreshed.
                Exceptions.Manage("KO_XAML_ATTACHED_PROPERTY", PMExceptionHandler.Level.Error, "");
            }

            // The selection state is recomputed each time the window loads, before ResetValues
            // runs, so the Enabled getters read the current selection.
            this.PresetIsSelected = this.selectedPreset != null;
            this.ResetValues();
        }

        private void OnUnloadedMainWindow()
        {
            this.ClientVisualState.ChildWindowOpened = false;
        }

        /// <summary>
        /// Refreshes the selection state and every bound property of the page.
        /// </summary>
        private void RefreshPresetButtons()
        {
            this.PresetIsSelected = this.selectedPreset != null;
            // An empty property name tells WPF that every property changed, so all bindings
            // re-read, including the Enabled getters. PresetIsSelected is set first so that
            // refresh sees the new selection.
            RaisePropertyChanged(string.Empty);
            this.ResetValues();
        }

        private void SelectPreset(Window d)
        {
            ModuleEntity attribute;
            if (this.selectedPreset != null)
            {
                if (MachineConnection.Current.IsConnected)
                {
                    // These two calls run only while the machine connection reports connected.
                    // PrepareParametersUpdate comes before the parameterless SelectPreset
                    // overload.
                    this.PrepareParametersUpdate();
                    this.SelectPreset();

                    // The last used process is written to both the live settings and the local
                    // copy so they agree. If the loaded module has no entry in one of them, that
                    // one is left unchanged.
                    if (this.pmControls.ClientSettings.Modules.Entities.TryGetValue(this.ClientVisualState.LoadedModule, out attribute))
                        attribute.LastUsedProcess = this.selectedPreset.Id.ToString();

                    if (this.settingsVM.ClientSettingsLocalCopy.Modules.Entities.TryGetValue(this.ClientVisualState.LoadedModule, out attribute))
                        attribute.LastUsedProcess = this.selectedPreset.Id.ToString();

                    // The preset id is appended to the key with no separator; for example, id 7
                    // gives "KO_SELECT_PRESET7". It is logged at Info level.
                    Exceptions.Manage("KO_SELECT_PRESET" + this.selectedPreset.Id.ToString(), PMExceptionHandler.Level.Info, "");
                }
                else
                {
                    SimpleIoc.Default.GetInstance<MainWindowViewModel>().ShowServerWarning(this.plasmaLanguageDictionary["MSG_SELECT_PRESET_UNAVAILABLE"] as string);
                    // The id and the connection status are appended back to back, also with no
                    // separator.
                    Exceptions.Manage("KO_SELECT_PRESET_BIS_" + this.selectedPreset.Id.ToString() + MachineConnection.Current.Status, PMExceptionHandler.Level.Warning, "");
                }

                // The window is closed whether or not the connection was up. A null window is
                // allowed and nothing is closed.
                if (d != null)
                    d.Close();
            }
            else
            {
                Exceptions.Manage("KO_SELECT_PRESET_TER", PMExceptionHandler.Level.Error, "");
            }

            // This is raised on every path, even when no preset was selected. In that case the
            // event data carries null, so subscribers must accept a null preset.
            this.PresetSelected.Raise(this, new EventArgs<Preset>(this.selectedPreset));
        }

        /// <summary>
        /// The parameter is typed object so a bound command parameter can be passed straight in. A
        /// null value is ignored, and anything that is not a Window makes the cast throw.
        /// </summary>
        private static void CloseWindow(object d)
        {
            if (d != null)
            {
                ((Window)d).Close();
            }
        }
    }
}
