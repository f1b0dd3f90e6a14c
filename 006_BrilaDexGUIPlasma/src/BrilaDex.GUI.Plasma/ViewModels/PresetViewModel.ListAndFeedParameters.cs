/*
 * Exposes the sorted preset list and the selected preset's cutting, probe and pierce parameters to
 * the view, moving values between the preset's own units and the machine's units. Getters return 0
 * when no preset is selected. For parameters that Preset.IsUnitDependent marks, getters convert
 * the stored value from preset units to machine units through _controls.ConvertDistance, and
 * setters convert back before storing. Setters drop edits that differ from the stored value by
 * less than Constants.Tolerance, so negligible changes raise no notification.
 */
namespace BrilaDex.GUI.Plasma.ViewModels
{
  #region

  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using GalaSoft.MvvmLight;

  using BrilaDex.GUI.External;
  using BrilaDex.GUI.Plasma.Models;
  using BrilaDex.GUI.Shared;

  #endregion

  /// <summary>
  /// The preset view model.
  /// </summary>
  public partial class PresetViewModel : ViewModelBase
  {
    /// <summary>
    /// Gets the presets list.
    /// </summary>
    public ObservableSortedList<Preset> PresetsList
    {
      get
      {
        return _presetsList;
      }

      private set
      {
        // This is a reference comparison, so assigning the same list instance again raises no
        // notifications.
        if (_presetsList == value)
        {
          return;
        }

        _presetsList = value;
        // PresetNames has no backing field and is rebuilt from _presetsList on every read, so it
        // must be re-announced whenever the list is replaced.
        RaisePropertyChanged("PresetNames");
        RaisePropertyChanged("PresetsList");
      }
    }

    /// <summary>
    /// Gets the presets names.
    /// </summary>
    public List<string> PresetNames
    {
      get
      {
        // Yields null while no list is assigned. Otherwise each read builds a new list of the
        // presets' ToString values in the sorted list's order, so edits to the returned list never
        // reach the presets.
        return _presetsList?.Select(p => p.ToString()).ToList();
      }
    }

    /// <summary>
    /// Gets the names of the presets history.
    /// </summary>
    public ObservableCollection<string> PresetsNamesHistory
    {
      get
      {
        // Hands out the same collection instance each time, so the view tracks its changes through
        // collection-changed events rather than property notifications.
        return _presetsNamesHistory;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether preset is selected.
    /// </summary>
    public bool PresetIsSelected
    {
      get
      {
        return _presetIsSelected;
      }

      private set
      {
        // Skipping equal values stops bindings from receiving redundant change notifications.
        if (_presetIsSelected == value)
        {
          return;
        }

        _presetIsSelected = value;
        RaisePropertyChanged(() => PresetIsSelected);
      }
    }

    /// <summary>
    /// Gets or sets the cutting feed.
    /// </summary>
    public double CuttingFeed
    {
      get
      {
        // The static object.Equals returns true here only when no preset is selected, and the
        // field then shows 0.
        if (Equals(_selectedPreset, null))
        {
          return 0;
        }

        // Parameters that are not unit dependent are stored and shown in the same form, so no
        // conversion is needed.
        if (!Preset.IsUnitDependent(PresetParameter.CuttingFeed))
        {
          return _selectedPreset.CuttingFeed;
        }

        var machineUnits = _controls.Settings.Machine.Units;
        var presetUnits = _selectedPreset.Settings.Units;
        // The preset's units are the source and the machine's units the target, so the view always
        // shows values in machine units.
        return _controls.ConvertDistance(presetUnits, machineUnits, _selectedPreset.CuttingFeed, false);
      }

      set
      {
        // Without a selected preset the input is discarded, and the getter keeps reporting 0.
        if (_selectedPreset == null)
        {
          return;
        }

        var newValue = value;
        if (Preset.IsUnitDependent(PresetParameter.CuttingFeed))
        {
          var machineUnits = _controls.Settings.Machine.Units;
          var presetUnits = _selectedPreset.Settings.Units;
          // The unit arguments are swapped relative to the getter, so a value typed in machine
          // units is stored in the preset's units.
          newValue = _controls.ConvertDistance(machineUnits, presetUnits, value, false);
        }

        // The check runs after conversion, so both values are in preset units. A converted value
        // within Tolerance of the stored one changes nothing and raises no event.
        if (Math.Abs(_selectedPreset.CuttingFeed - newValue) < Constants.Tolerance)
        {
          return;
        }

        _selectedPreset.CuttingFeed = newValue;
        // Only this property is re-announced, because the setter changes no other value.
        RaisePropertyChanged(() => CuttingFeed);
      }
    }

    /// <summary>
    /// Gets or sets the probe start height.
    /// </summary>
    public double ProbeStartHeight
    {
      get
      {
        if (Equals(_selectedPreset, null))
        {
          return 0;
        }

        if (!Preset.IsUnitDependent(PresetParameter.ProbeStartHeight))
        {
          return _selectedPreset.ProbeStartHeight;
        }

        var machineUnits = _controls.Settings.Machine.Units;
        var presetUnits = _selectedPreset.Settings.Units;
        // Like CuttingFeed, the height is stored in preset units and shown in machine units when
        // the parameter is unit dependent.
        return _controls.ConvertDistance(presetUnits, machineUnits, _selectedPreset.ProbeStartHeight, false);
      }

      set
      {
        if (_selectedPreset == null)
        {
          return;
        }

        var newValue = value;
        if (Preset.IsUnitDependent(PresetParameter.ProbeStartHeight))
        {
          var machineUnits = _controls.Settings.Machine.Units;
          var presetUnits = _selectedPreset.Settings.Units;
          newValue = _controls.ConvertDistance(machineUnits, presetUnits, value, false);
        }

        // Conversion back to preset units happens before this tolerance check, as with the other
        // parameters.
        if (Math.Abs(_selectedPreset.ProbeStartHeight - newValue) < Constants.Tolerance)
        {
          return;
        }

        _selectedPreset.ProbeStartHeight = newValue;
        RaisePropertyChanged(() => ProbeStartHeight);
      }
    }

    /// <summary>
    /// Gets or sets the Probe Move Speed
    /// </summary>
    public double ProbeFeed
    {
      get
      {
        if (Equals(_selectedPreset, null))
        {
          return 0;
        }

        if (!Preset.IsUnitDependent(PresetParameter.ProbeFeed))
        {
          return _selectedPreset.ProbeFeed;
        }

        var machineUnits = _controls.Settings.Machine.Units;
        var presetUnits = _selectedPreset.Settings.Units;
        // The stored probe feed is passed through the same preset-to-machine conversion as the
        // other unit-dependent parameters.
        return _controls.ConvertDistance(presetUnits, machineUnits, _selectedPreset.ProbeFeed, false);
      }

      set
      {
        if (_selectedPreset == null)
        {
          return;
        }

        var newValue = value;
        if (Preset.IsUnitDependent(PresetParameter.ProbeFeed))
        {
          var machineUnits = _controls.Settings.Machine.Units;
          var presetUnits = _selectedPreset.Settings.Units;
          newValue = _controls.ConvertDistance(machineUnits, presetUnits, value, false);
        }

        // Edits within Tolerance of the stored probe feed are ignored, so no notification is
        // raised for them.
        if (Math.Abs(_selectedPreset.ProbeFeed - newValue) < Constants.Tolerance)
        {
          return;
        }

        _selectedPreset.ProbeFeed = newValue;
        RaisePropertyChanged(() => ProbeFeed);
      }
    }

    /// <summary>
    /// Gets or sets the Pierce Height
    /// </summary>
    public double PierceHeight
    {
      get
      {
        if (Equals(_selectedPreset, null))
        {
          return 0;
        }

        if (!Preset.IsUnitDependent(PresetParameter.PierceHeight))
        {
          return _selectedPreset.PierceHeight;
        }

        var machineUnits = _controls.Settings.Machine.Units;
        var presetUnits = _selectedPreset.Settings.Units;
        // Whether pierce height is converted depends only on Preset.IsUnitDependent for this
        // parameter.
        return _controls.ConvertDistance(presetUnits, machineUnits, _selectedPreset.PierceHeight, false);
      }

      set
      {
        if (_selectedPreset == null)
        {
          return;
        }

        var newValue = value;
        if (Preset.IsUnitDependent(PresetParameter.PierceHeight))
        {
          var machineUnits = _controls.Settings.Machine.Units;
          var presetUnits = _selectedPreset.Settings.Units;
          newValue = _controls.ConvertDistance(machineUnits, presetUnits, value, false);
        }

        if (Math.Abs(_selectedPreset.PierceHeight - newValue) < Constants.Tolerance)
        {
          return;
        }

        _selectedPreset.PierceHeight = newValue;
        RaisePropertyChanged(() => PierceHeight);
      }
    }

    /// <summary>
    /// Gets or sets the Pierce Delay
    /// </summary>
    public double PierceDelay
    {
      get
      {
        if (Equals(_selectedPreset, null))
        {
          return 0;
        }

        if (!Preset.IsUnitDependent(PresetParameter.PierceDelay))
        {
          // Pierce delay goes through the same ConvertDistance path whenever IsUnitDependent
          // reports true for it. Otherwise the stored value is returned unchanged.
          return _selectedPreset.PierceDelay;
        }

        var machineUnits = _controls.Settings.Machine.Units;
        var presetUnits = _selectedPreset.Settings.Units;
        return _controls.ConvertDistance(presetUnits, machineUnits, _selectedPreset.PierceDelay, false);
      }

      set
      {
        if (_selectedPreset == null)
        {
          return;
        }

        var newValue = value;
        if (Preset.IsUnitDependent(PresetParameter.PierceDelay))
        {
          var machineUnits = _controls.Settings.Machine.Units;
          var presetUnits = _selectedPreset.Settings.Units;
          newValue = _controls.ConvertDistance(machineUnits, presetUnits, value, false);
        }

        // The stored delay is left untouched, and no notification is raised, when the converted
        // input is within Tolerance.
        if (Math.Abs(_selectedPreset.PierceDelay - newValue) < Constants.Tolerance)
        {
          return;
        }

        _selectedPreset.PierceDelay = newValue;
        RaisePropertyChanged(() => PierceDelay);
      }
    }
  }
}
