/*
 * Exposes a tube diameter value and its minus and plus buttons to the view, reading every value
 * from the shared PmControls model instead of storing it. User changes are not applied here; they
 * go out as ControlAction events through ControlActionDone. Bound properties refresh only when a
 * controls-update event names one of the IDs registered in _eventHandlersToAttach. That map must
 * be filled by setupEventListenerBindings before updates arrive, or no property change is raised.
 */
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Models;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Input;

namespace BrilaDex.GUI.ViewModels
{
    public partial class mTubeDiamControlViewModel: ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region events
        /// <summary>
        /// Carries the changed control's ID and new value to subscribers, which are expected to
        /// apply it to the controls model.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;
        
        protected void OnControlActionDone(ControlAction action)
        {
            // With no subscribers the action is dropped silently.
            if (ControlActionDone != null)
            {

                ControlActionDone(this, new EventArgs<ControlAction>(action));
            }
        }

        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }

        #endregion

        #region fields
        private PmControls _controls;
        /// <summary>
        /// Maps each control ID to the bound property names that must be re-announced when that
        /// control changes.
        /// </summary>
        private Dictionary<CompositeID, string[]> _eventHandlersToAttach = new Dictionary<CompositeID, string[]>();
        private ICommand _TubeDiamMinusCommand;
        private ICommand _TubeDiamPlusCommand;
        #endregion

        #region props

        public double TubeDiam
        {
            get
            {
                return _controls.GetValue(PMID.PipeDiameterID);
            }
            set
            {
                // The setter stores nothing. TubeDiam keeps showing the old value until _controls
                // changes and an update names PipeDiameterID. An equal value, such as a binding
                // writing back what it just read, raises no action.
                if (_controls.GetValue(PMID.PipeDiameterID) != value)
                {
                    OnControlActionDone(new ControlAction(PMID.PipeDiameterID, value));
                }
            }
        }

        public bool BtnTubeDiamMinusEnabled
        {
            get
            {
                return _controls.IsEnabled(PMID.BtnPipeDiameterMinusID);
            }
        }

        public bool BtnTubeDiamMinusState
        {
            get
            {
                return _controls.IsActive(PMID.BtnPipeDiameterMinusID);
            }
            set
            { }
        }

        public bool BtnTubeDiamPlusEnabled
        {
            get
            {
                return _controls.IsEnabled(PMID.BtnPipeDiameterPlusID);
            }
        }

        public bool BtnTubeDiamPlusState
        {
            get
            {
                return _controls.IsActive(PMID.BtnPipeDiameterPlusID); ;
            }
            set
            { }
        }

        public bool TubeDiamIsOverriden
        {
            get 
            {
                // Derived from TubeDiam, so it is refreshed with PipeDiameterID. For example, 12.5
                // gives true and 0 gives false.
                return TubeDiam!=0;
            }   
        }

        #endregion

        #region methods

        private void setupEventListenerBindings()
        {
            // Dictionary.Add throws on a duplicate key, so calling this twice on one instance
            // fails on the first line.
            _eventHandlersToAttach.Add(PMID.PipeDiameterID, new string[] { "TubeDiam","TubeDiamIsOverriden"});
            _eventHandlersToAttach.Add(PMID.BtnPipeDiameterMinusID, new string[] { "BtnTubeDiamMinusEnabled", "BtnTubeDiamMinusState" });
            _eventHandlersToAttach.Add(PMID.BtnPipeDiameterPlusID, new string[] { "BtnTubeDiamPlusEnabled", "BtnTubeDiamPlusState" });
        }

        #endregion

        #region commands

        public ICommand TubeDiamMinusCommand
        {
            get
            {
                // Created on first access and cached, so every binding gets the same command
                // instance.
                return _TubeDiamMinusCommand ?? (_TubeDiamMinusCommand = new GalaSoft.MvvmLight.Command.RelayCommand(
                    () =>
                    {
                        // The RelayCommand has no CanExecute, so this check is what stops a
                        // disabled button from acting.
                        if (BtnTubeDiamMinusEnabled)
                        {
                            // The button is marked active in _controls before the notification, so
                            // the BtnTubeDiamMinusState getter already returns the new state when
                            // the view re-reads it.
                            _controls.SetValue(PMID.BtnPipeDiameterMinusID,1);
                            RaisePropertyChanged("BtnTubeDiamMinusState");
                            OnControlActionDone(new ControlAction(PMID.BtnPipeDiameterMinusID,1));
                        }
                    }));
            }
        }

        public ICommand TubeDiamPlusCommand
        {
            get
            {
                return _TubeDiamPlusCommand ?? (_TubeDiamPlusCommand = new GalaSoft.MvvmLight.Command.RelayCommand(
                    () =>
                    {
                        if (BtnTubeDiamPlusEnabled)
                        {
                            _controls.SetValue(PMID.BtnPipeDiameterPlusID, 1);
                            RaisePropertyChanged("BtnTubeDiamPlusState");
                            OnControlActionDone(new ControlAction(PMID.BtnPipeDiameterPlusID, 1));
                        }
                    }));
            }
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Only registered IDs found in e.Data raise notifications, and each one raises all of its
        /// mapped names. For example, a set holding BtnPipeDiameterPlusID refreshes
        /// BtnTubeDiamPlusEnabled and BtnTubeDiamPlusState. Unregistered IDs are ignored.
        /// </summary>
        private void Controls_ControlsUpdateEvent(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            foreach (var ID in _eventHandlersToAttach.Keys)
            {
                if (e.Data.Contains(ID))
                {
                    for (int i = 0; i < _eventHandlersToAttach[ID].Length; i++)
                    {
                        RaisePropertyChanged(_eventHandlersToAttach[ID][i]);
                    }
                }
            }
        }
        #endregion
    }
}
