using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.External;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Oxyfuel.Enumerations;
using BrilaDex.GUI.Oxyfuel.Library;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    /// <summary>
    /// Joins the ten pieces of the preset view model: the state the constructor fills under its obfuscated names, the
    /// other names the pieces read that state by (the selected preset is _selectedPreset behind SelectedPreset, the
    /// list _presetsList behind PresetsList), and the handlers the pieces call that no piece holds.
    /// </summary>
    public partial class OxyfuelPresetViewModel
    {
        // language dictionaries: the host's and the module's
        private ResourceDictionary _hostLanguageDictionary;
        private ResourceDictionary _oxyfuelLanguageDictionary;

        // services
        private PmControls _pmControlsService;
        private ConfigurationDataViewModel _configurationDataViewModel;
        private ClientVisualState _visualState;
        private ParametersViewModel _parametersViewModel;
        private PreheatViewModel _preheatViewModel;
        private CuttingViewModel _cuttingViewModel;
        private OxyPresetLibrary _presetLibrary;
        private AccessControlViewModel _accessControl;
        private OxyfuelPresetApplyForEachViewModel _applyForEachViewModel;

        // new-name history, the window's default focus element, the name a preset had before its rename
        private ObservableCollection<string> _newNameHistory;
        private FrameworkElement _defaultFocusedElement;
        private string _presetNameBeforeRename;

        // ReplaceParametersHandler, SettingsUpdatedEventHandler, and the delegates of SelectedPresetChanged, PresetLibraryImported
        private EventHandler<EventArgs<List<Enum>>> _presetUpdatedFromClientHandler;
        private EventHandler<SettingsUpdatedEventArgs> _clientSettingsSavedHandler;
        private EventHandler _selectedPresetChanged;
        private EventHandler _presetLibraryImported;

        // the selected preset and the preset list under the pieces' other names
        private OxyPreset _Preset => _selectedPreset;
        private OxyPreset LastAddedEditPreset => _selectedPreset;
        private ObservableSortedList<OxyPreset> PresetList => _presetsList;

        private ObservableSortedList<OxyPreset> Presets
        {
            get { return _presetsList; }
            set { PresetsList = value; }
        }

        // the services under the pieces' other names
        private PmControls _PmControls => _pmControlsService;
        private PmControls ClientPMControls => _pmControlsService;
        private ParametersViewModel Parameters => _parametersViewModel;
        private OxyPresetLibrary PresetDataAccessService => _presetLibrary;

        // two values closer than this are equal
        private static double MicroDelta => SharedConstants.DoubleValueDifference;
        private static double Tolerance => SharedConstants.DoubleValueDifference;

        // the apply-for-each window's size against the library window's, the new-name history's length
        private static double ApplyForEachWindowHeightRatio => PMConstants.PresetApplyForEachWindowHeightMultiplier;
        private static double ApplyForEachWindowWidthRatio => PMConstants.PresetApplyForEachWindowWidthMultiplier;
        private static double ApplyForEachWindowMaxHeight => PMConstants.MaxPresetApplyForEachWindowHeight;
        private static double ApplyForEachWindowMaxWidth => PMConstants.MaxPresetApplyForEachWindowWidth;
        private static int PresetsNamesHistoryMaxSize => PMConstants.MaxSuggestionsCount;

        // the folder of the default preset library
        private static string DefaultLibraryFolder => Properties.Settings.Default.OxyfuelPresetsDefaultPath;

        /// <summary>
        /// The ± buttons of the library window change the selected preset's values.
        /// </summary>
        private bool CanEdit => _selectedPreset != null;

        private void Plus(Enum parameter)
        {
            ChangeParameterByValue(parameter, false);
        }

        private void Minus(Enum parameter)
        {
            ChangeParameterByValue(parameter, true);
        }

        /// <summary>
        /// Select: the selected preset's edited values are stored before they are applied.
        /// </summary>
        private void StorePresetEdits()
        {
            UpdatePreset();
        }

        /// <summary>
        /// Select: the preset's values go to the cutting parameters, preheat and cutting view models, which send them to the controller.
        /// </summary>
        private void ApplyPresetParameters(OxyPreset preset)
        {
            ProvideParametersToTextBoxes();
        }

        /// <summary>
        /// The library window follows the selection: its buttons' states and the selected preset's values (SelectChanged
        /// raises the names of another version's properties).
        /// </summary>
        private void RefreshLibraryWindow()
        {
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Import: the presets of the chosen file become the library.
        /// </summary>
        private void ImportPresetsFromFile(string fileName)
        {
            LoadPresets(fileName);
        }

        private void InitializeDataManager()
        {
            _presetLibrary = new OxyPresetLibrary();
        }

        /// <summary>
        /// The library window opened: the shown values and the new name start over.
        /// </summary>
        private void RestoreCommonSettings()
        {
            RefreshPresetProperties();
        }

        /// <summary>
        /// Checks or unchecks a parameter in the apply-for-each choice.
        /// </summary>
        private void SetParameterToReplace(Enum parameter, bool replace)
        {
            OxyfuelPresetApplyForEachViewModel choice = _applyForEachViewModel;
            if (choice == null)
                return;
            if (Equals(parameter, OxyfuelParameterType.CuttingFeed)) choice.CuttingFeedIsChecked = replace;
            else if (Equals(parameter, OxyfuelParameterType.ProbeStartHeight)) choice.ProbeStartHeightIsChecked = replace;
            else if (Equals(parameter, OxyfuelParameterType.ProbeFeed)) choice.ProbeFeedIsChecked = replace;
            else if (Equals(parameter, OxyfuelParameterType.CuttingHeight)) choice.CuttingHeightIsChecked = replace;
            else if (Equals(parameter, OxyfuelParameterType.RapidHeight)) choice.RapidHeightIsChecked = replace;
            else if (Equals(parameter, OxyfuelParameterType.ProbeRadius)) choice.ProbeRadiusIsChecked = replace;
            else if (Equals(parameter, OxyfuelParameterType.NozzleHeight)) choice.NozzleHeightIsChecked = replace;
            else if (Equals(parameter, OxyfuelParameterType.RegDelay)) choice.RegDelayIsChecked = replace;
            else if (Equals(parameter, OxyfuelParameterType.RegSpeed)) choice.RegSpeedIsChecked = replace;
            else if (Equals(parameter, OxyfuelParameterType.PipeDiameter)) choice.PipeDiameterIsChecked = replace;
            else if (Equals(parameter, OxyfuelDelayType.Preheat)) choice.PreheatDelayIsChecked = replace;
            else if (Equals(parameter, OxyfuelDelayType.PreheatOff)) choice.PreheatOffDelayIsChecked = replace;
            else if (Equals(parameter, OxyfuelDelayType.Burning)) choice.BurningDelayIsChecked = replace;
            else if (Equals(parameter, OxyfuelDelayType.CutOff)) choice.CutOffDelayIsChecked = replace;
        }
    }
}
