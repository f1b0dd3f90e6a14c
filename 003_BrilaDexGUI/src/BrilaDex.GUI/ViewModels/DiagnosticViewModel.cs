using System;
using System.Collections.Generic;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace BrilaDex.GUI.ViewModels
{
  public partial class DiagnosticViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
  {
    private readonly string Class = "DiagnosticViewModel";
    private bool _outputControlIsAllowed;
    private readonly Dictionary<CompositeID, String[]> _observerControlMap;
    private readonly PmControls _Controls;
    private readonly AccessControlViewModel m_AccessControlViewModel;

    /// <summary>
    /// see <see cref="IControlActionEventPublisher">ControlActionDone</see>
    /// </summary>
    public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

    /// <summary>
    /// see <see cref="IControlActionEventPublisher">ControlActionDone</see>
    /// </summary>
    private void OnControlActionDone(ControlAction action)
    {
      EventHandler<EventArgs<ControlAction>> handler = this.ControlActionDone;
      if (handler != null)
        handler(this, new EventArgs<ControlAction>(action));
    }

    /// <summary>
    /// see <see cref="IControlsUpdatedEventSubscriber">ControlsUpdatedEventSubscriber</see>
    /// </summary>
    public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }

    /// <summary>
    /// see <see cref="IControlsUpdatedEventSubscriber">ControlsUpdatedEventSubscriber</see>
    /// </summary>
    private void ControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e)
    {
      // do only change the state without sending anything (onControlActionDone)
      // do not change the OutputControlIsAllowed because here is showed the last known state.
      if (e != null && e.Data != null)
      {
        foreach (CompositeID key in _observerControlMap.Keys)
        {
          if (e.Data.Contains(key))
          {
            for (int i = 0; i < this._observerControlMap[key].Length; i++)
            {
              RaisePropertyChanged(_observerControlMap[key][i]);
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns the status, of the enableMachine Switch AND not Client readonly.
    /// If any other state change is enable, this will be canceled too.
    /// </summary>
    public bool OutputControlIsEnabled
    {
      get
      {
        bool v = _Controls.IsActive(PMID.BtnMachineEnableID) && !m_AccessControlViewModel.ClientReadonly;

        if (!v)
          OutputControlIsAllowed = false;

        return v;
      }
    }

    /// <summary>
    /// is the current visible state, shouldn't directly used as current state.
    /// </summary>
    public bool OutputControlIsAllowed
    {
      get { return _outputControlIsAllowed; }
      set
      {
        if (_outputControlIsAllowed != value)
        {
          _outputControlIsAllowed = value;
          RaisePropertyChanged("OutputControlIsAllowed");
        }
      }
    }

    RelayCommand<OutputSignalState> m_SetOutputStateCmd;
    public System.Windows.Input.ICommand SetOutputStateCmd
    {
      get { return m_SetOutputStateCmd ?? (m_SetOutputStateCmd = new RelayCommand<OutputSignalState>(DoSetOutputStateCmd)); }
    }

    /// <summary>
    /// registers the properties to refresh when the machine enable control is updated.
    /// </summary>
    private void AddControlListeners()
    {
      this._observerControlMap.Add(PMID.BtnMachineEnableID, new String[] { "OutputControlIsEnabled" });
    }

    /// <summary>
    /// will create the PMControl ActivateOutput or DeactivateOutput.
    /// </summary>
    private void DoSetOutputStateCmd(OutputSignalState signalState)
    {

      PMExceptionHandler.LogMessage("OutputState '" + signalState.Pin.ToString() + "' is not set to " + (!signalState.IsActive).ToString() + ".", PMExceptionHandler.Level.Info, Class);

      if (!OutputControlIsAllowed)
      {
        return;
      }

      BrilaDex.GUI.Network.PeriphType type = PMConstants.OutputsToPeriphType[signalState.Pin];

      OnControlActionDone(signalState.IsActive
        ? new ControlAction(PMID.ActivateOutputID, (double)type, "")
        : new ControlAction(PMID.DeactivateOutputID, (double)type, ""));
    }

  }
}
