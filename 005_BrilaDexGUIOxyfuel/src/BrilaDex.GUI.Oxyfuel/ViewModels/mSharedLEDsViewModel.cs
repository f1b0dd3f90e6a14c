/*
 * Bridges a shared control model to an oxyfuel panel's LEDs and buttons. On startup it resolves
 * the PmControls instance from the IoC container and maps each control ID to the bound property
 * names it affects. When a set of changed IDs arrives, it raises PropertyChanged for those names,
 * and the getters then read fresh values from PmControls. Pressing or releasing a button runs a
 * command that publishes a ControlAction for that button's ID. Changes to the pin collections
 * refresh the collision, up and down signal-state properties.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

#nullable enable
namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
  public partial class mSharedLEDsViewModel : ViewModelBase, IControlsUpdatedEventSubscriber, IControlActionEventPublisher
  {
    /// <summary>
    /// Holds the callback that routes control-update notifications into OnControlsUpdated; it stays
    /// null until Initialize assigns it.
    /// </summary>
    private EventHandler<EventArgs<HashSet<CompositeID>>>? controlsUpdatedEventHandler;
    /// <summary>
    /// Lookup from a control ID to the bound property names that depend on it, filled once by
    /// FillPropertyNames and read by OnControlsUpdated.
    /// </summary>
    private Dictionary<CompositeID, string[]> propertyNamesById;
    /// <summary>
    /// Shared control model resolved from SimpleIoc.Default; every LED and button getter reads from
    /// it, so it must be set before bindings evaluate them.
    /// </summary>
    private PmControls controls;
    private InputSignalState collisionInputSignalState;
    private OutputSignalState upOutputSignalState;
    private OutputSignalState downOutputSignalState;
    private ICommand? torchUpPressedCommand;
    private ICommand? torchUpReleasedCommand;
    private ICommand? torchDownPressedCommand;
    private ICommand? torchDownReleasedCommand;
    private ICommand? regUpManualPressedCommand;
    private ICommand? regUpManualReleasedCommand;
    private ICommand? regDownManualPressedCommand;
    private ICommand? regDownManualReleasedCommand;

    public event EventHandler<EventArgs<ControlAction>>? ControlActionDone;

    protected void OnControlActionDone(ControlAction action)
    {
      // Copying the delegate to a local means a subscriber removed between the null check and the
      // call cannot leave a null delegate to invoke.
      EventHandler<EventArgs<ControlAction>>? handler = this.ControlActionDone;
      if (handler == null)
        return;
      handler((object) this, new EventArgs<ControlAction>(action));
    }

    public EventHandler<EventArgs<HashSet<CompositeID>>>? ControlsUpdatedEventHandler
    {
      get => this.controlsUpdatedEventHandler;
      private set => this.controlsUpdatedEventHandler = value;
    }

    public bool LEDMoveEna
    {
      // Raises no change notification of its own; the UI learns of a new value only when
      // OnControlsUpdated raises this name for OxyLedMoveEnaID, and the other LED getters work the
      // same way with their own IDs.
      get => this.controls.IsActive((CompositeID) PMID.OxyLedMoveEnaID);
    }

    public bool LEDRegEna
    {
      get => this.controls.IsActive((CompositeID) PMID.OxyLedRegEnaID);
    }

    public bool LEDIgniterOn
    {
      get => this.controls.IsActive((CompositeID) PMID.OxyLedIgniterOnID);
    }

    public bool LEDPreheatOn
    {
      get => this.controls.IsActive((CompositeID) PMID.OxyLedPreheatOnID);
    }

    public bool LEDCuttingOn
    {
      get => this.controls.IsActive((CompositeID) PMID.OxyLedCuttingOnID);
    }

    public bool LEDRegUpManualOn
    {
      get => this.controls.IsActive((CompositeID) PMID.OxyLedUpID);
    }

    public bool LEDRegDownManualOn
    {
      get => this.controls.IsActive((CompositeID) PMID.OxyLedDownID);
    }

    public InputSignalState LEDCollisionInputSignalState
    {
      get => this.collisionInputSignalState;
      set
      {
        // The equality check keeps repeated pin events with an unchanged state from raising
        // redundant PropertyChanged notifications.
        if (this.collisionInputSignalState == value)
          return;
        this.collisionInputSignalState = value;
        this.RaisePropertyChanged("LEDCollisionInputSignalState");
      }
    }

    public OutputSignalState LEDUpOutputSignalState
    {
      get => this.upOutputSignalState;
      // Only OnPinsChanged assigns this, unlike the collision state, whose setter is public.
      private set
      {
        if (this.upOutputSignalState == value)
          return;
        this.upOutputSignalState = value;
        this.RaisePropertyChanged("LEDUpOutputSignalState");
      }
    }

    public OutputSignalState LEDDownOutputSignalState
    {
      get => this.downOutputSignalState;
      private set
      {
        if (this.downOutputSignalState == value)
          return;
        this.downOutputSignalState = value;
        this.RaisePropertyChanged("LEDDownOutputSignalState");
      }
    }

    public bool BtnUpEnabled
    {
      // The value always comes from the controls model. The empty setter below ignores anything a
      // binding writes back, which lets a two-way binding attach without effect.
      get
      {
        return this.controls.IsEnabled((CompositeID) PMID.OxyBtnUpOutputID);
      }
      set
      {
      }
    }

    public bool BtnDownEnabled
    {
      get
      {
        return this.controls.IsEnabled((CompositeID) PMID.OxyBtnDownOutputID);
      }
      set
      {
      }
    }

    public bool BtnRegUpManualEnabled
    {
      get
      {
        return this.controls.IsEnabled((CompositeID) PMID.OxyBtnRegUpManualID);
      }
      set
      {
      }
    }

    public bool BtnRegDownManualEnabled
    {
      get
      {
        return this.controls.IsEnabled((CompositeID) PMID.OxyBtnRegDownManualID);
      }
      set
      {
      }
    }

    public bool BtnUpState
    {
      // Reads whether the up output control is active, as opposed to enabled; both names are
      // raised together when OxyBtnUpOutputID changes.
      get
      {
        return this.controls.IsActive((CompositeID) PMID.OxyBtnUpOutputID);
      }
      set
      {
      }
    }

    public bool BtnDownState
    {
      get
      {
        return this.controls.IsActive((CompositeID) PMID.OxyBtnDownOutputID);
      }
      set
      {
      }
    }

    public bool BtnRegUpManualState
    {
      get
      {
        return this.controls.IsActive((CompositeID) PMID.OxyBtnRegUpManualID);
      }
      set
      {
      }
    }

    public bool BtnRegDownManualState
    {
      get
      {
        return this.controls.IsActive((CompositeID) PMID.OxyBtnRegDownManualID);
      }
      set
      {
      }
    }

    public ICommand TorchUpPressedCommand
    {
      get
      {
        // Created on first access and cached, so every later read returns the same RelayCommand
        // instance.
        return this.torchUpPressedCommand ?? (this.torchUpPressedCommand = new RelayCommand(new Action(this.OnTorchUpPressed)));
      }
    }

    public ICommand TorchUpReleasedCommand
    {
      get
      {
        return this.torchUpReleasedCommand ?? (this.torchUpReleasedCommand = new RelayCommand(new Action(this.OnTorchUpReleased)));
      }
    }

    public ICommand TorchDownPressedCommand
    {
      get
      {
        return this.torchDownPressedCommand ?? (this.torchDownPressedCommand = new RelayCommand(new Action(this.OnTorchDownPressed)));
      }
    }

    public ICommand TorchDownReleasedCommand
    {
      get
      {
        return this.torchDownReleasedCommand ?? (this.torchDownReleasedCommand = new RelayCommand(new Action(this.OnTorchDownReleased)));
      }
    }

    public ICommand RegUpManualPressedCommand
    {
      get
      {
        return this.regUpManualPressedCommand ?? (this.regUpManualPressedCommand = new RelayCommand(new Action(this.OnRegUpManualPressed)));
      }
    }

    public ICommand RegUpManualReleasedCommand
    {
      get
      {
        return this.regUpManualReleasedCommand ?? (this.regUpManualReleasedCommand = new RelayCommand(new Action(this.OnRegUpManualReleased)));
      }
    }

    public ICommand RegDownManualPressedCommand
    {
      get
      {
        return this.regDownManualPressedCommand ?? (this.regDownManualPressedCommand = new RelayCommand(new Action(this.OnRegDownManualPressed)));
      }
    }

    public ICommand RegDownManualReleasedCommand
    {
      get
      {
        return this.regDownManualReleasedCommand ?? (this.regDownManualReleasedCommand = new RelayCommand(new Action(this.OnRegDownManualReleased)));
      }
    }

    public mSharedLEDsViewModel()
    {
      // In the designer only the constructor runs, so controls, the name map and the handlers stay
      // unassigned there.
      if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
        this.Initialize();
    }

    private void Initialize()
    {
      this.propertyNamesById = new Dictionary<CompositeID, string[]>();
      // The IoC container must already hold a PmControls registration, because every getter
      // dereferences this field.
      this.controls = SimpleIoc.Default.GetInstance<PmControls>();
      this.ControlsUpdatedEventHandler = new EventHandler<EventArgs<HashSet<CompositeID>>>(this.OnControlsUpdated);
      // The name map must be filled before any update can arrive, or OnControlsUpdated would find
      // no keys to match.
      this.FillPropertyNames();
      mSharedLEDsViewModel.RegisterKeyboardCommands();
      // Each collection is subscribed only if it exists at this moment, and both use the same
      // handler, which tells them apart by the sender's type.
      if (this.controls.PinState.OutputPins != null)
        this.controls.PinState.OutputPins.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnPinsChanged);
      if (this.controls.PinState.InputPins != null)
        this.controls.PinState.InputPins.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnPinsChanged);
    }

    private void FillPropertyNames()
    {
      // Dictionary.Add throws on a repeated key, so each ID may appear only once in this map.
      this.propertyNamesById.Add((CompositeID) PMID.OxyLedMoveEnaID, new string[1]
      {
        "LEDMoveEna"
      });
      this.propertyNamesById.Add((CompositeID) PMID.OxyLedRegEnaID, new string[1]
      {
        "LEDRegEna"
      });
      this.propertyNamesById.Add((CompositeID) PMID.OxyLedIgniterOnID, new string[1]
      {
        "LEDIgniterOn"
      });
      this.propertyNamesById.Add((CompositeID) PMID.OxyLedPreheatOnID, new string[1]
      {
        "LEDPreheatOn"
      });
      this.propertyNamesById.Add((CompositeID) PMID.OxyLedCuttingOnID, new string[1]
      {
        "LEDCuttingOn"
      });
      this.propertyNamesById.Add((CompositeID) PMID.OxyLedUpID, new string[1]
      {
        "LEDRegUpManualOn"
      });
      this.propertyNamesById.Add((CompositeID) PMID.OxyLedDownID, new string[1]
      {
        "LEDRegDownManualOn"
      });
      // Button IDs map to two names because both the enabled flag and the active state are read
      // from the same control.
      this.propertyNamesById.Add((CompositeID) PMID.OxyBtnUpOutputID, new string[2]
      {
        "BtnUpEnabled",
        "BtnUpState"
      });
      this.propertyNamesById.Add((CompositeID) PMID.OxyBtnDownOutputID, new string[2]
      {
        "BtnDownEnabled",
        "BtnDownState"
      });
      this.propertyNamesById.Add((CompositeID) PMID.OxyBtnRegUpManualID, new string[2]
      {
        "BtnRegUpManualEnabled",
        "BtnRegUpManualState"
      });
      this.propertyNamesById.Add((CompositeID) PMID.OxyBtnRegDownManualID, new string[2]
      {
        "BtnRegDownManualEnabled",
        "BtnRegDownManualState"
      });
    }

    private static void RegisterKeyboardCommands()
    {
      // Hands the keyboard manager an empty map, so this view model registers no key bindings of
      // its own.
      SimpleIoc.Default.GetInstance<KeyboardManager>().RegisterAllCommands(new Dictionary<CompositeID, ICommand>());
    }

    private void OnTorchUpPressed()
    {
      // The enabled flag is read when the event fires. If the button becomes disabled between
      // press and release, the release (0.0) is never published.
      if (this.BtnUpEnabled)
        this.OnControlActionDone(new ControlAction((CompositeID) PMID.OxyBtnUpOutputID, 1.0, "", default(CMDModifiers)));
    }

    private void OnTorchUpReleased()
    {
      if (this.BtnUpEnabled)
        this.OnControlActionDone(new ControlAction((CompositeID) PMID.OxyBtnUpOutputID, 0.0, "", default(CMDModifiers)));
    }

    private void OnTorchDownPressed()
    {
      if (this.BtnDownEnabled)
        this.OnControlActionDone(new ControlAction((CompositeID) PMID.OxyBtnDownOutputID, 1.0, "", default(CMDModifiers)));
    }

    private void OnTorchDownReleased()
    {
      if (this.BtnDownEnabled)
        this.OnControlActionDone(new ControlAction((CompositeID) PMID.OxyBtnDownOutputID, 0.0, "", default(CMDModifiers)));
    }

    private void OnRegUpManualPressed()
    {
      if (this.BtnRegUpManualEnabled)
        this.OnControlActionDone(new ControlAction((CompositeID) PMID.OxyBtnRegUpManualID, 1.0, "", default(CMDModifiers)));
    }

    private void OnRegUpManualReleased()
    {
      if (this.BtnRegUpManualEnabled)
        this.OnControlActionDone(new ControlAction((CompositeID) PMID.OxyBtnRegUpManualID, 0.0, "", default(CMDModifiers)));
    }

    private void OnRegDownManualPressed()
    {
      if (this.BtnRegDownManualEnabled)
        this.OnControlActionDone(new ControlAction((CompositeID) PMID.OxyBtnRegDownManualID, 1.0, "", default(CMDModifiers)));
    }

    private void OnRegDownManualReleased()
    {
      if (this.BtnRegDownManualEnabled)
        this.OnControlActionDone(new ControlAction((CompositeID) PMID.OxyBtnRegDownManualID, 0.0, "", default(CMDModifiers)));
    }

    private void OnControlsUpdated(object d, EventArgs<HashSet<CompositeID>> e)
    {
      // Iterates the known IDs rather than the incoming set, so IDs this view model does not
      // display are ignored. For example, a set holding OxyBtnUpOutputID and some unmapped ID
      // raises only "BtnUpEnabled" and then "BtnUpState".
      foreach (CompositeID key in this.propertyNamesById.Keys)
      {
        if (e.Data.Contains(key))
        {
          for (int index = 0; index < this.propertyNamesById[key].Length; ++index)
            this.RaisePropertyChanged(this.propertyNamesById[key][index]);
        }
      }
    }

    private void OnPinsChanged(object d, NotifyCollectionChangedEventArgs e)
    {
      try
      {
        // The sender is the collection that changed, and its element type decides which signal
        // states are recomputed.
        if (d is ObservableCollection<OutputSignalState>)
        {
          // FirstOrDefault yields the default value when no pin matches, and that value is stored
          // and raised like any other state.
          this.LEDUpOutputSignalState = this.controls.PinState.OutputPins.FirstOrDefault<OutputSignalState>(led => led.Pin == Outputs.OxyRegUpOutput);
          this.LEDDownOutputSignalState = this.controls.PinState.OutputPins.FirstOrDefault<OutputSignalState>(led => led.Pin == Outputs.OxyRegDownOutput);
        }
        else
        {
          // A sender of any other type causes no update.
          if (!(d is ObservableCollection<InputSignalState>))
            return;
          this.LEDCollisionInputSignalState = this.controls.PinState.InputPins.FirstOrDefault<InputSignalState>(led => led.Pin == Inputs.OxyExternalZLimitHigh);
        }
      }
      catch (Exception ex)
      {
        // Any failure while looking up pins is logged at error level instead of propagating back
        // into the collection's change notification.
        PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
      }
    }
  }
}
