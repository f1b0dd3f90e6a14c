/*
 * Backs the Oxyfuel settings page: it reads and writes hardware pin assignments directly in the
 * device section of the ConfigurationDataViewModel's local server settings copy, and gives each
 * pin selector a filtered view of the hardware pin list. The Oxyfuel mode is held locally, and a
 * change to it sets a pending flag. Only when the settings-applying handler runs is the mode sent
 * as a ControlAction through ControlActionDone, after which the flag is cleared. Server pushes
 * arrive through the controls-updated handler, which pulls the mode from the shared controls. A
 * settings-updated notification carrying data refreshes every pin view and pin property on the
 * dispatcher thread.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using System.Windows;
using System.Windows.Data;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Oxyfuel.Enumerations;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Oxyfuel.Models;

#endregion

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
  /// <summary>
  /// Main <see cref="ViewModelBase"/> representing Oxyfuel configuration
  /// </summary>
  public class OxyConfigurationViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
  {
    #region Members

    /// <summary>
    /// Bits collect pending changes until settings are applied; OnSettingsApplying checks and
    /// clears them one at a time.
    /// </summary>
    [Flags]
    enum ReloadOptions
    {
      None = 0,
      /// <summary>
      /// Set by the CurrentOxyfuelModeOnSettings setter whenever the value actually changes, and
      /// cleared after the mode has been sent.
      /// </summary>
      ModeChanged = 1
    }

    /// <summary>
    /// Event raised when a control action is done and should be sent to the server.
    /// </summary>
    public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

    /// <summary>
    /// Raises the <see cref="ControlActionDone"/> event.
    /// </summary>
    /// <param name="action">The <see cref="ControlAction"/> that is passed to the event handler</param>
    protected void OnControlActionDone(ControlAction action)
    {
      // With no subscribers the raise is skipped, so the action is simply not delivered anywhere.
      if (ControlActionDone != null)
        ControlActionDone(this, new EventArgs<ControlAction>(action));
    }

    /// <summary>
    /// Event used to signal that something changed in the UI that would need to trigger server update to propagate to the other clients.
    /// </summary>
    public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }

    /// <summary>
    /// Event used to signal active client to be able to react, when applying settings.
    /// </summary>
    public EventHandler SettingsApplyingEventHandler { get; private set; }

    /// <summary>
    /// Event used to signal this client to be able to react, when settings are updated.
    /// </summary>
    public EventHandler<GUI.Models.SettingsUpdatedEventArgs> SettingsUpdatedEventHandler { get; private set; }

    /// <summary>
    /// Server IDs mapped to the property names to raise when those IDs change. It holds one entry,
    /// OxyModeID, which OnControlsUpdated handles separately instead of raising names.
    /// </summary>
    private Dictionary<CompositeID, string[]> _idToPropertyMap;

    /// <summary>
    /// Shared control values; OnControlsUpdated reads the mode from here when the server reports
    /// the mode ID.
    /// </summary>
    private readonly PmControls _sharedControls;
    /// <summary>
    /// Supplies the mode display names by key in FillModeNames.
    /// </summary>
    private readonly ResourceDictionary _oxyResDict;
    private readonly ResourceDictionary _localizationResDict;
    /// <summary>
    /// Its SettingsAreOpen gates the mode and mode-name change notifications.
    /// </summary>
    private readonly ClientVisualState _clientVisualState;
    private readonly OxyClientVisualState _oxyClientVisualState;

    /// <summary>
    /// Source of ServerSettingsLocalCopy, which every pin property reads and writes, and of
    /// HardwarePins, which every selector view is built on.
    /// </summary>
    private readonly ConfigurationDataViewModel _configurationDataViewModel;

    /// <summary>
    /// Pending changes to send on apply; starts as None.
    /// </summary>
    private ReloadOptions _reloadOptions;

    private OxyfuelMode _currentMode;
    /// <summary>
    /// Current Oxyfuel mode on Settings.
    /// </summary>
    public OxyfuelMode CurrentOxyfuelModeOnSettings
    {
      get { return _currentMode; }
      set
      {
        // Same-value assignments return early, so the server echoing the current mode neither
        // notifies nor marks a change.
        if (_currentMode == value)
          return;

        _currentMode = value;

        // The view is notified only while settings are open; otherwise the new value is only
        // stored.
        if (_clientVisualState.SettingsAreOpen)
          RaisePropertyChanged("CurrentOxyfuelModeOnSettings");

        // The flag is set even when settings are closed, and also when the value came from the
        // server, so the next apply sends whatever mode is held here.
        _reloadOptions |= ReloadOptions.ModeChanged;
      }
    }

    private List<OxyfuelModeName> _oxyfuelModeNames;
    /// <summary>
    /// List of Oxyfuel Modes and their values.
    /// </summary>
    public List<OxyfuelModeName> OxyfuelModeNames
    {
      get
      {
        return _oxyfuelModeNames;
      }

      set
      {
        // This is a reference comparison, so assigning a different list with equal contents still
        // raises the notification.
        if (_oxyfuelModeNames != value)
        {
          _oxyfuelModeNames = value;
          RaisePropertyChanged("OxyfuelModeNames");
        }
      }
    }
    #endregion
    /// <summary>
    /// List of hardware pins from server, used as this viewmodel source and used for relay pins mode.
    /// </summary>
    public Dictionary<Enum, CollectionViewEntity> OxySignalsCollectionViewDictionary { get; private set; }

    // device config pins
    #region ConfigPins
    public PinDescriptor IgnitionGasPin
    {
      get
      {
        // The device settings are cast to DeviceSettings and the pin is looked up by the enum
        // member's name. With no local copy, a fresh PinDescriptor is returned so the binding
        // still gets a value.
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyFiringGas)];

        return new PinDescriptor();
      }
      set
      {
        // The write goes only into the local copy and raises no notification or control action;
        // when there is no local copy, the value is discarded.
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyFiringGas)] = value;
      }
    }

    /// <summary>
    /// Same read and write pattern as IgnitionGasPin, keyed by the OxyFiringSpark output name.
    /// </summary>
    public PinDescriptor IgnitionSparkPin
    {
      get
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyFiringSpark)];

        return new PinDescriptor();
      }
      set
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyFiringSpark)] = value;
      }
    }

    public PinDescriptor PreheatGasPin
    {
      get
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyPreheatGas)];

        return new PinDescriptor();
      }
      set
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyPreheatGas)] = value;
      }
    }

    public PinDescriptor PreheatOxyPin
    {
      get
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyPreheatOxy)];

        return new PinDescriptor();
      }
      set
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyPreheatOxy)] = value;
      }
    }

    public PinDescriptor CuttingOxyPin
    {
      get
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyCuttingOxy)];

        return new PinDescriptor();
      }
      set
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyCuttingOxy)] = value;
      }
    }

    /// <summary>
    /// Unlike the output pins above, this and OxyDownPin read InputPins, keyed by the THCUp and
    /// THCDown input names.
    /// </summary>
    public PinDescriptor OxyUpPin
    {
      get
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).InputPins[nameof(Inputs.THCUp)];

        return new PinDescriptor();
      }
      set
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).InputPins[nameof(Inputs.THCUp)] = value;
      }
    }

    public PinDescriptor OxyDownPin
    {
      get
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).InputPins[nameof(Inputs.THCDown)];

        return new PinDescriptor();
      }
      set
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).InputPins[nameof(Inputs.THCDown)] = value;
      }
    }

    /// <summary>
    /// The three external Z regulator pins below are outputs keyed by OxyRegUpOutput,
    /// OxyRegDownOutput and OxyActiveOutput.
    /// </summary>
    public PinDescriptor OxyExternalZRegUpPin
    {
      get
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyRegUpOutput)];

        return new PinDescriptor();
      }
      set
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyRegUpOutput)] = value;
      }
    }

    public PinDescriptor OxyExternalZRegDownPin
    {
      get
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyRegDownOutput)];

        return new PinDescriptor();
      }
      set
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyRegDownOutput)] = value;
      }
    }

    public PinDescriptor OxyExternalZRegActivePin
    {
      get
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyActiveOutput)];

        return new PinDescriptor();
      }
      set
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).OutputPins[nameof(Outputs.OxyActiveOutput)] = value;
      }
    }

    /// <summary>
    /// The collision pin is stored under the OxyExternalZLimitHigh input key.
    /// </summary>
    public PinDescriptor OxyExternalZCollisionPin
    {
      get
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          return ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).InputPins[nameof(Inputs.OxyExternalZLimitHigh)];

        return new PinDescriptor();
      }
      set
      {
        if (_configurationDataViewModel.ServerSettingsLocalCopy != null)
          ((DeviceSettings)(_configurationDataViewModel.ServerSettingsLocalCopy).Device).InputPins[nameof(Inputs.OxyExternalZLimitHigh)] = value;
      }
    }
    #endregion
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="OxyConfigurationViewModel"/> class.
    /// </summary>
    public OxyConfigurationViewModel()
    {
      // In the designer, the constructor returns before any IoC lookup, leaving every field null
      // and the handler properties unset.
      if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        return;

      // The handlers are exposed as delegate properties for other code to subscribe, rather than
      // being attached to any event here.
      ControlsUpdatedEventHandler = OnControlsUpdated;

      _sharedControls = SimpleIoc.Default.GetInstance<PmControls>();
      _clientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
      _oxyClientVisualState = SimpleIoc.Default.GetInstance<OxyClientVisualState>();

      // Both casts assume the returned objects are ResourceDictionary instances; any other type
      // throws InvalidCastException here.
      _oxyResDict = (ResourceDictionary)SimpleIoc.Default.GetInstance<IHaveResourceDictionary>().GetResDict();
      _localizationResDict = (ResourceDictionary)SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;

      _configurationDataViewModel = SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();
      SettingsApplyingEventHandler = OnSettingsApplying;
      SettingsUpdatedEventHandler = OnSettingsUpdated;

      // The map must exist before PopulateIDToPropertyMap adds to it.
      _idToPropertyMap = new Dictionary<CompositeID, string[]>();
      PopulateIDToPropertyMap();

      // This must follow the assignments of _oxyResDict and _clientVisualState, which
      // FillModeNames reads.
      FillModeNames();

      // This must follow the assignment of _configurationDataViewModel, whose HardwarePins each
      // view wraps.
      SetUpHardwareCollectionViewSource();

    }
    #endregion
    #region Methods
    /// <summary>
    /// Raise <see cref="INotifyPropertyChanged.PropertyChanged"/> event of all connected widgets.
    /// </summary>
    private void OnAnyPropChanged()
    {
      // Starting a task and then marshalling to the dispatcher lets the settings-updated handler
      // return at once, while the refresh itself still runs on the UI thread.
      UtilityMethods.StartNewTask(() => DispatcherUpdate(), null);
    }

    private void DispatcherUpdate()
    {
      UtilityMethods.RunInDispatcherThread(() =>
      {
        // Each view is refreshed so its IsOutput or IsInput filter is applied again to the current
        // HardwarePins contents.
        if (OxySignalsCollectionViewDictionary != null)
        {
          foreach (KeyValuePair<Enum, CollectionViewEntity> entry in OxySignalsCollectionViewDictionary)
            entry.Value.View.Refresh();
        }

        // Raising each pin property makes its binding read the getter again, picking up values
        // from a replaced or updated local copy.
        RaisePropertyChanged("IgnitionGasPin");
        RaisePropertyChanged("IgnitionSparkPin");
        RaisePropertyChanged("PreheatGasPin");
        RaisePropertyChanged("PreheatOxyPin");
        RaisePropertyChanged("CuttingOxyPin");
        RaisePropertyChanged("OxyUpPin");
        RaisePropertyChanged("OxyDownPin");
        RaisePropertyChanged("OxyExternalZRegUpPin");
        RaisePropertyChanged("OxyExternalZRegDownPin");
        RaisePropertyChanged("OxyExternalZRegActivePin");
        RaisePropertyChanged("OxyExternalZCollisionPin");
      }, null);
    }

    /// <summary>
    /// Event used to signal that something changed in the UI that would need to trigger server update to propagate to the other clients.
    /// </summary>
    /// <param name="sender">The object sender.</param>
    /// <param name="e">The arguments.</param>
    void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e)
    {
      // The loop runs over the known IDs, not over the update set, so unknown IDs are ignored. For
      // example, an update of {OxyModeID, some other ID} handles only OxyModeID.
      foreach (CompositeID id in _idToPropertyMap.Keys)
      {
        if (e.Data.Contains(id))
        {
          // Only the ID fields are compared here, not the whole CompositeID.
          if (id.ID == PMID.OxyModeID.ID)
          {
            // The stored value is unboxed to int before the enum cast. Going through the setter
            // means the pending flag is set and the view is notified only if settings are open.
            CurrentOxyfuelModeOnSettings = (OxyfuelMode)(int)_sharedControls.GetValue(id);
          }
          else
          {
            // For any other mapped ID, each listed property name is raised in order.
            for (int j = 0; j < _idToPropertyMap[id].Length; j++)
            {
              RaisePropertyChanged(_idToPropertyMap[id][j]);
            }
          }
        }
      }
    }
    #region Settings and G-code Updating
    /// <summary>
    /// Event handler for Settings updates event, notification that this client needs to update its settings.
    /// </summary>
    /// <param name="sender">The object sender.</param>
    /// <param name="e">The arguments.</param>
    void OnSettingsUpdated(object sender, GUI.Models.SettingsUpdatedEventArgs e)
    {
      // A null argument is ignored; a notification without DataUpdated triggers no refresh.
      if (e == null)
        return;
      if (e.DataUpdated)
        OnAnyPropChanged();
    }

    /// <summary>
    /// Sends the changed Oxyfuel mode to the server when settings are applied.
    /// </summary>
    /// <param name="sender">The object sender.</param>
    /// <param name="e">The arguments.</param>
    private void OnSettingsApplying(object sender, EventArgs e)
    {
      // Nothing is sent unless the mode changed since the last apply.
      if (_reloadOptions.HasFlag(ReloadOptions.ModeChanged))
      {
        // The mode is sent as its integer value, with an empty string and no modifiers.
        OnControlActionDone(new ControlAction(PMID.OxyModeID, (int)_currentMode, "", CMDModifiers.None));
        // Only the ModeChanged bit is cleared, so any other bits remain pending.
        _reloadOptions &= ~ReloadOptions.ModeChanged;
      }
    }
    #endregion
    /// <summary>
    /// Sets the CollectionViewSources of output and input hardware pins used by the Oxyfuel pin selectors.
    /// </summary>
    private void SetUpHardwareCollectionViewSource()
    {
      // Each selector gets its own CollectionViewSource over the same HardwarePins, so filtering
      // and the current item stay independent per selector. Output keys filter on IsOutput and
      // input keys on IsInput. DispatcherUpdate refreshes all eleven views.
      OxySignalsCollectionViewDictionary = new Dictionary<Enum, CollectionViewEntity>
      {
        { Outputs.OxyFiringGas, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsOutput) },
        { Outputs.OxyFiringSpark, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsOutput) },
        { Outputs.OxyPreheatGas, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsOutput) },
        { Outputs.OxyPreheatOxy, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsOutput) },
        { Outputs.OxyCuttingOxy, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsOutput) },
        { Outputs.OxyRegUpOutput, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsOutput) },
        { Outputs.OxyRegDownOutput, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsOutput) },
        { Outputs.OxyActiveOutput, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsOutput) },
        { Inputs.OxyExternalZLimitHigh, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsInput) },
        { Inputs.THCUp, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsInput) },
        { Inputs.THCDown, new CollectionViewEntity(new CollectionViewSource { Source = _configurationDataViewModel.HardwarePins }, d => ((HardwarePin)d).IsInput) }
      };
    }
    /// <summary>
    /// Maps parameters of this view model to server IDs.
    /// </summary>
    private void PopulateIDToPropertyMap()
    {
      // The mode ID maps to the mode property, but OnControlsUpdated assigns that property instead
      // of raising the listed name.
      _idToPropertyMap.Add(PMID.OxyModeID, new[] { "CurrentOxyfuelModeOnSettings" });
    }

    private void FillModeNames()
    {
      // The backing field is assigned directly, bypassing the setter. A missing key or a
      // non-string resource yields a null display name because of the as cast.
      _oxyfuelModeNames = new List<OxyfuelModeName>()
      {
        new OxyfuelModeName(OxyfuelMode.ExternalZ, _oxyResDict["ExternalZ"] as string),
        new OxyfuelModeName(OxyfuelMode.UpDown, _oxyResDict["UpDown"] as string),
        new OxyfuelModeName(OxyfuelMode.Manual, _oxyResDict["Manual"] as string)
      };

      // As with the mode, the list notification is raised only while settings are open.
      if (_clientVisualState.SettingsAreOpen)
        RaisePropertyChanged("OxyfuelModeNames");
    }
    #endregion
  }
}
