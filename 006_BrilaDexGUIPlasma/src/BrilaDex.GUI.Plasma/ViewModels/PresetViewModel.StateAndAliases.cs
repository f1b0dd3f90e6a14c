using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.External;
using BrilaDex.GUI.Plasma.Enumerations;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    /// <summary>
    /// The state of the preset view model, and the names the pieces give it: the constructor (BrilaDexNET piece)
    /// fills the services, the skeleton holds the selected preset and the library, the other pieces read them
    /// under their own (often obfuscated) names.
    /// </summary>
    public partial class PresetViewModel
    {
        #region Services the constructor fills

        private ClientVisualState ClientVisualState { get; set; }
        private MoveParamsViewModel moveParamsVM;
        private RegulationParamsViewModel regulationParamsVM;
        private PresetNameValidator presetNameValidator;
        private PmControls pmControls;
        private AccessControlViewModel accessControl;
        private ConfigurationDataViewModel settingsVM;
        private ResourceDictionary plasmaLanguageDictionary;
        private ResourceDictionary rssLanguageDictionary;
        private ObservableCollection<string> alertedAttributes;

        #endregion

        #region State of the library window

        private ObservableSortedList<Preset> _presetsList;
        private readonly ObservableCollection<string> _presetsNamesHistory = new ObservableCollection<string>();
        private bool _presetIsSelected;
        private bool applyForEachState;
        private bool newNameIsValid;
        private string presetNewName;
        private FrameworkElement defaultElement;
        private string _presetNameBeforeRename;
        private PresetApplyForEachViewModel _applyForEachViewModel;

        // The apply-for-each window: share of the library window it takes, and its largest size.
        private const double ApplyForEachHeightRatio = 0.9;
        private const double ApplyForEachWidthRatio = 0.5;
        private const double ApplyForEachMaxHeight = 800;
        private const double ApplyForEachMaxWidth = 500;

        #endregion

        #region Other names of the same state
        private Preset _selectedPreset => SelectedPreset;
        private Preset selectedPreset => SelectedPreset;
        private Preset activePreset => SelectedPreset;

        private ObservableSortedList<Preset> Presets
        {
            get { return PresetsList; }
            set { PresetsList = value; }
        }

        private bool presetIsSelected => _presetIsSelected;

        private Library.PresetLibrary presetRepository => _PresetStorage;

        private MoveParamsViewModel cuttingParameters => moveParamsVM;
        private RegulationParamsViewModel heightControlParameters => regulationParamsVM;

        private PresetControls _pmControlsService => pmControls == null ? null : new PresetControls(pmControls);
        private PresetControls _controls => _pmControlsService;
        private PresetControls settingsManager => _pmControlsService;

        /// <summary>The host's language dictionary.</summary>

        /// <summary>The module's language dictionary.</summary>

        /// <summary>The name typed for a new preset.</summary>

        /// <summary>The element the library window focuses (its attached DefaultFocusedElement).</summary>

        /// <summary>The name given to a preset saved as new, before its time stamp.</summary>
        private object PresetName => plasmaLanguageDictionary?["PresetName"];

        #endregion

        #region Units of the parameters

        private bool IsDistanceParameter(CuttingParameterType parameter) => Preset.IsUnitDependent(parameter);

        private bool IsCuttingHeightConverted => IsDistanceParameter(CuttingParameterType.CuttingHeight);
        private bool IsDurationArcTransferConverted => IsDistanceParameter(CuttingParameterType.DurationArcTransfer);
        private bool IsRapidHeightConverted => IsDistanceParameter(CuttingParameterType.RapidHeight);
        private bool IsProbeRadiusConverted => IsDistanceParameter(CuttingParameterType.ProbeRadius);
        private bool IsNozzleHeightConverted => IsDistanceParameter(CuttingParameterType.NozzleHeight);
        private bool IsVoltageDesiredConverted => IsDistanceParameter(CuttingParameterType.VoltageDesired);

        /// <summary>The unit of the parameters the DALLATO piece reads.</summary>
        private static class Parameters
        {
            internal static readonly ParameterUnit TubeDiameter = new ParameterUnit(CuttingParameterType.TubeDiameter);
            internal static readonly ParameterUnit ArcSlowdownRadius = new ParameterUnit(CuttingParameterType.ArcSlowdownRadius);
            internal static readonly ParameterUnit ArcSlowdownPercent = new ParameterUnit(CuttingParameterType.ArcSlowdownPercent);
        }

        private sealed class ParameterUnit
        {
            internal ParameterUnit(CuttingParameterType parameter)
            {
                IsDistance = Preset.IsUnitDependent(parameter);
            }

            internal bool IsDistance { get; }
        }

        /// <summary>Editing the presets is refused while the client is read-only.</summary>
        private bool isEditingAllowed => accessControl != null && !accessControl.ClientReadonly;

        #endregion

        #region Handlers the pieces call under other names

        private void ResetValues() => RaisePresetPropertiesChanged();

        private void PrepareParametersUpdate() => RaisePresetPropertiesChanged();

        /// <summary>Exports the library to the file chosen.</summary>
        private void Save(string path) => _PresetStorage.ExportPresets(path);

        /// <summary>Imports the library from the file chosen, then shows its presets.</summary>

        /// <summary>Keeps a name entered for a new preset in the names offered next time.</summary>
        private void AddToNameHistory(AutoCompleteBox box)
        {
            if (!string.IsNullOrWhiteSpace(box.Text) && !_presetsNamesHistory.Contains(box.Text))
                _presetsNamesHistory.Add(box.Text);
        }

        /// <summary>Saves every preset of the list into the library.</summary>
        private void SaveAllPresets(object parameter)
        {
            foreach (var preset in PresetsList.ToList())
                _PresetStorage.SavePreset(preset);
        }

        #endregion
    }
}
