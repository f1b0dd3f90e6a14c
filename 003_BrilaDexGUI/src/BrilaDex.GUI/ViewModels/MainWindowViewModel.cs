/*
 * Holds part of the main window's view model: its backing state, the bindable properties the
 * window reads, and the helpers that raise its own events. The signal properties hand out the live
 * collections inside the controls object's pin state, so `_controls` must be assigned before any
 * binding reads them. The three protected `On...` helpers wrap each payload in an `EventArgs<T>`
 * and raise `UpdateRequested`, `ControlActionDone` or `UpdateConfirmed`. Handlers for incoming
 * notifications are kept as delegate properties rather than events.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Ionic.Zip;
using Newtonsoft.Json;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.XmlConfiguration;

#endregion

namespace BrilaDex.GUI.ViewModels {
    /// <summary>
    /// Main view model class, contains controls changes and interface logic.
    /// </summary>
    public partial class MainWindowViewModel : ViewModelBase, IControlsUpdatedEventSubscriber, IControlActionEventPublisher {
        #region Public Methods and Operators

        protected void OnUpdateRequested(bool userRequested) {
            // The delegate is copied to a local first, so a subscriber removing itself between the
            // null check and the call cannot cause a null reference.
            var handler = UpdateRequested;
            if (handler != null) handler(this, new EventArgs<bool>(userRequested));
        }

        protected void OnControlActionDone(ControlAction action) {
            // Same local-copy pattern as `OnUpdateRequested`; raising with no subscribers does
            // nothing.
            var handler = ControlActionDone;
            if (handler != null) handler(this, new EventArgs<ControlAction>(action));
        }

        /// <summary>
        /// `startArg` is passed through unchanged as the event payload.
        /// </summary>
        protected void OnUpdateConfirmed(string startArg) {
            var handler = UpdateConfirmed;
            if (handler != null) handler(this, new EventArgs<string>(startArg));
        }


        #endregion

        #region Fields

        private readonly ResourceDictionary _resources;

        private object _activePage;

        /// <summary>
        /// Source of the pin state behind `InputSignals`, `OutputSignals` and `MotorSignals`.
        /// </summary>
        private PmControls _controls;

        private XmlConfig _settings;

        /// <summary>
        /// Read by `MainMenuEnabled`; it must be set before that property is bound.
        /// </summary>
        private ClientVisualState _state;

        private KeyboardManager _keyboardManager;

        private PluginManager _pluginManager;

        private Dictionary<CompositeID, string[]> _topicSignalMappings;

        private bool _isDirty;

        private LinkedList<ServerLogItem> _serverLog;

        private DispatcherTimer _speedObserver;

        private FrameworkElement _dpiObserver;

        private ObservableCollection<PluginInfo> _pluginsInfo;

        private ServerLogsWindow _serverLogsWindow;

        private ICollectionView _groupedInputSignals;

        private ICollectionView _groupedOutputSignals;

        private ICollectionView _groupedAndSortedMotors;

        #endregion


        #region Public Events

        public event EventHandler<EventArgs<bool>> UpdateRequested;

        /// <summary>
        /// These are delegate properties with private setters, not events, so other code can read
        /// and invoke the delegate while only this class assigns it.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler {
            get;
            private set;
        }

        public EventHandler<EventArgs<SoftwareInfo>> UpdateAvailableEventHandler {
            get;
            private set;
        }

        public EventHandler<EventArgs<PinStateUpdated>> PinStateInfoUpdatedEventHandler {
            get;
            private set;
        }

        public EventHandler<EventArgs<bool>> ServerConnectedEventHandler {
            get;
            private set;
        }

        public EventHandler<EventArgs<StrValAction>> ServerMessageEventHandler {
            get;
            private set;
        }

        public EventHandler<EventArgs<PluginManagerEventContext>> PluginManagerEventsHandler {
            get;
            private set;
        }

        public EventHandler<SettingsUpdatedEventArgs> SettingsUpdatedEventHandler {
            get;
            private set;
        }

        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

        public event EventHandler<EventArgs<string>> UpdateConfirmed;

        public Window MainWindow {
            get {
                // Returns the application's current main window, which is null if none has been
                // set yet.
                return (Window)Application.Current.MainWindow;
            }
        }

        public ObservableCollection<PluginInfo> PluginsInfo {
            get {
                return _pluginsInfo;
            }
            set {
                // There is no equality check, so every assignment raises the change notification,
                // even when the same collection is assigned again.
                _pluginsInfo = value;
                RaisePropertyChanged(PropertyNames.PluginsInfo);
            }
        }

        public ObservableCollection<InputSignalState> InputSignals {
            get {
                // Returns the collection held by the pin state itself, so changes made there show
                // up in bound views without a property change here.
                return _controls.PinState.InputPins;
            }
        }

        public ICollectionView GroupedInputSignals {
            get {
                return _groupedInputSignals;
            }
            set {
            }
        }

        public ObservableCollection<OutputSignalState> OutputSignals {
            get {
                return _controls.PinState.OutputPins;
            }
        }

        public ICollectionView GroupedOutputSignals {
            get {
                return _groupedOutputSignals;
            }
            set {
            }
        }

        public List<MotorState> MotorSignals {
            get {
                return _controls.PinState.MotorPins;
            }
        }

        public ICollectionView GroupedAndSortedMotors {
            get {
                return _groupedAndSortedMotors;
            }
            set {
            }
        }

        public bool MainMenuEnabled {
            get {
                // The menu is enabled exactly when the client is not in demo mode.
                return !_state.IsDemoMode;
            }
            set {
                // The assigned value is ignored; setting this only makes bindings re-read the
                // getter.
                RaisePropertyChanged("MainMenuEnabled");
            }
        }
        #endregion
        private bool _isUpdateRequested;

        public bool IsUpdateRequested {
            get {
                return _isUpdateRequested;
            }
            set {
                // Assigning the current value returns early, without an event or a notification.
                if(_isUpdateRequested == value)
                     return;
                
                var previous = _isUpdateRequested;
                
                // `UpdateRequested` is raised only on a change from true to false, and before the
                // new value is stored. For example, going from true to false raises the event with
                // true while `IsUpdateRequested` still reads true, then stores false and notifies.
                // Going from false to true only stores and notifies.
                if(previous == true)
                    OnUpdateRequested(true);
                
                _isUpdateRequested = value;

                RaisePropertyChanged("IsUpdateRequested");
            }
        }

        private IInputElement _lastMouseDownEventSource;
    }
}
