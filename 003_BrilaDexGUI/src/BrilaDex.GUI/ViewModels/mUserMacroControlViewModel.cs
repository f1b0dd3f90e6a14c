/*
 * Turns user macro commands into G-code control actions that are raised through the
 * ControlActionDone event. The constructor builds ten indexed commands and registers them with the
 * keyboard manager under the macro button IDs. Each indexed command reads the macro at a fixed
 * zero-based slot in the client settings' macro list. If the action is not blank, it appends the
 * user macro postfix and raises the action as a GCodeToEnterID control action.
 * GCodeExecutionAvailable combines server, device, demo, read-only and visibility state. It is
 * announced again through RaisePropertyChanged whenever ControlsUpdatedEventHandler is invoked.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using System.Windows.Input;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// Publishes macro actions through ControlActionDone and exposes ControlsUpdatedEventHandler so
    /// control updates can refresh the availability property.
    /// </summary>
    public class mUserMacroControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region CTOR

        /// <summary>
        /// RegisterRelayCommands reads the command properties, and that read creates the
        /// RelayCommands. The keyboard manager therefore holds the same instances that later
        /// bindings receive.
        /// </summary>
        public mUserMacroControlViewModel()
        {
            RegisterRelayCommands();
            SetupDelegates();
        }

        #endregion

        #region Private Vars

        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;
        /// <summary>
        /// Stays null until SetupDelegates assigns it in the constructor, and the private setter
        /// means only this class can replace it.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }

        /// <summary>
        /// The singleton instances are captured when the view model is constructed, so state is
        /// read through the shared objects rather than through copies.
        /// </summary>
        ClientVisualState _clientVisualState = ClientVisualState.Instance;
        AccessControlViewModel _accessControl = AccessControlViewModel.Instance;
        KeyboardManager _keyboardManager = KeyboardManager.Instance;
        PmControls _pmControls = PmControls.Instance;

        /// <summary>
        /// Each backing field stays null until its command property is first read.
        /// </summary>
        ICommand _executeUserMacroCommand;
        ICommand _executeUserMacro1Command;
        ICommand _executeUserMacro2Command;
        ICommand _executeUserMacro3Command;
        ICommand _executeUserMacro4Command;
        ICommand _executeUserMacro5Command;
        ICommand _executeUserMacro6Command;
        ICommand _executeUserMacro7Command;
        ICommand _executeUserMacro8Command;
        ICommand _executeUserMacro9Command;
        ICommand _executeUserMacro10Command;

        #endregion

        #region GCode Execution

        /// <summary>
        /// Anstossen einer Phase im Prozess 
        /// </summary>
        /// <param name="phaseAction"></param>
        protected void OnControlActionDone(ControlAction phaseAction)
        {
            // raise the event with the additional arguments
            //-----------------------------------------------

            ControlActionDone?.Invoke(this, new EventArgs<ControlAction>(phaseAction));
        }

        /// <summary>
        /// All seven conditions must hold. For example, if the server is available and the device
        /// is active but ServerIsBusy is true, the result is false. The value is recomputed on
        /// every read, so bindings see the current state only when a property change is raised.
        /// </summary>
        public bool GCodeExecutionAvailable
        {
            get
            {
                return
                 DummyCondition()
                && (_clientVisualState.ServerAvailable)
                && (_clientVisualState.DeviceIsActive)
                && !((_clientVisualState.ServerIsBusy))
                && !((_clientVisualState.IsDemoMode))
                && !(_accessControl.ClientReadonly)
                && _pmControls.ClientSettings.Macros.ShowUserMacros
                ;
            }
        }

        #region Commands                       

        /// <summary>
        /// Each command is created on first access and then reused. The int command parameter is
        /// passed to a handler that ignores it.
        /// </summary>
        public ICommand ExecuteUserMacro1Command => _executeUserMacro1Command ?? (_executeUserMacro1Command = new RelayCommand<int>(ExecuteMacro1Command));
        public ICommand ExecuteUserMacro2Command => _executeUserMacro2Command ?? (_executeUserMacro2Command = new RelayCommand<int>(ExecuteMacro2Command));
        public ICommand ExecuteUserMacro3Command => _executeUserMacro3Command ?? (_executeUserMacro3Command = new RelayCommand<int>(ExecuteMacro3Command));
        public ICommand ExecuteUserMacro4Command => _executeUserMacro4Command ?? (_executeUserMacro4Command = new RelayCommand<int>(ExecuteMacro4Command));
        public ICommand ExecuteUserMacro5Command => _executeUserMacro5Command ?? (_executeUserMacro5Command = new RelayCommand<int>(ExecuteMacro5Command));
        public ICommand ExecuteUserMacro6Command => _executeUserMacro6Command ?? (_executeUserMacro6Command = new RelayCommand<int>(ExecuteMacro6Command));
        public ICommand ExecuteUserMacro7Command => _executeUserMacro7Command ?? (_executeUserMacro7Command = new RelayCommand<int>(ExecuteMacro7Command));
        public ICommand ExecuteUserMacro8Command => _executeUserMacro8Command ?? (_executeUserMacro8Command = new RelayCommand<int>(ExecuteMacro8Command));
        public ICommand ExecuteUserMacro9Command => _executeUserMacro9Command ?? (_executeUserMacro9Command = new RelayCommand<int>(ExecuteMacro9Command));
        public ICommand ExecuteUserMacro10Command => _executeUserMacro10Command ?? (_executeUserMacro10Command = new RelayCommand<int>(ExecuteMacro10Command));
        /// <summary>
        /// Unlike the indexed commands, this one receives the macro object itself, so it does not
        /// look anything up in the settings list.
        /// </summary>
        public ICommand ExecuteUserMacroCommand => _executeUserMacroCommand ?? (_executeUserMacroCommand = new RelayCommand<UserMacro>(ExecuteMacroCommand));

        #endregion

        #region Command Functions

        /// <summary>
        /// Only the null check and the blank-action check gate this path; GCodeExecutionAvailable
        /// is not consulted here.
        /// </summary>
        private void ExecuteMacroCommand(UserMacro c)
        {
            if (DummyCondition() && c != null && !string.IsNullOrWhiteSpace(c.Action))
            {
                OnControlActionDone(new ControlAction(PMID.GCodeToEnterID, 0, c.Action + PMConstants.UserMacroPostfix));
            }
        }

        /// <summary>
        /// n is a zero-based slot. The Count &gt; n test keeps the lookup in range: with three
        /// macros configured, n = 3 does nothing, while n = 2 reads the third macro. A macro whose
        /// Action is null, empty or whitespace raises no event.
        /// </summary>
        private void ExecuteMacroNCommand(int n)
        {
            if (GCodeExecutionAvailable && _pmControls.ClientSettings.Macros.UserMacros.Count > n)
            {
                UserMacro macro = _pmControls.ClientSettings.Macros.UserMacros[n];

                if (!string.IsNullOrWhiteSpace(macro.Action) && DummyCondition())
                {
                    OnControlActionDone(new ControlAction(PMID.GCodeToEnterID, 0, macro.Action + PMConstants.UserMacroPostfix));
                }
            }
        }

        /// <summary>
        /// The parameter is ignored and the slot is fixed, so button 1 maps to index 0 and,
        /// likewise, button 10 maps to index 9.
        /// </summary>
        private void ExecuteMacro1Command(int dontcare)
        {
            ExecuteMacroNCommand(0);
        }
        private void ExecuteMacro2Command(int dontcare)
        {
            ExecuteMacroNCommand(1);
        }
        private void ExecuteMacro3Command(int dontcare)
        {
            ExecuteMacroNCommand(2);
        }
        private void ExecuteMacro4Command(int dontcare)
        {
            ExecuteMacroNCommand(3);
        }
        private void ExecuteMacro5Command(int dontcare)
        {
            ExecuteMacroNCommand(4);
        }
        private void ExecuteMacro6Command(int dontcare)
        {
            ExecuteMacroNCommand(5);
        }
        private void ExecuteMacro7Command(int dontcare)
        {
            ExecuteMacroNCommand(6);
        }
        private void ExecuteMacro8Command(int dontcare)
        {
            ExecuteMacroNCommand(7);
        }
        private void ExecuteMacro9Command(int dontcare)
        {
            ExecuteMacroNCommand(8);
        }
        private void ExecuteMacro10Command(int dontcare)
        {
            ExecuteMacroNCommand(9);
        }
        #endregion

        #endregion

        #region Setup

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so the ten button IDs must all be distinct, or
        /// construction fails before the commands are registered.
        /// </summary>
        private void RegisterRelayCommands()
        {
            var commands = new Dictionary<CompositeID, ICommand>();

            commands.Add(PMID.BtnExecuteMacro1ID, ExecuteUserMacro1Command);
            commands.Add(PMID.BtnExecuteMacro2ID, ExecuteUserMacro2Command);
            commands.Add(PMID.BtnExecuteMacro3ID, ExecuteUserMacro3Command);
            commands.Add(PMID.BtnExecuteMacro4ID, ExecuteUserMacro4Command);
            commands.Add(PMID.BtnExecuteMacro5ID, ExecuteUserMacro5Command);
            commands.Add(PMID.BtnExecuteMacro6ID, ExecuteUserMacro6Command);
            commands.Add(PMID.BtnExecuteMacro7ID, ExecuteUserMacro7Command);
            commands.Add(PMID.BtnExecuteMacro8ID, ExecuteUserMacro8Command);
            commands.Add(PMID.BtnExecuteMacro9ID, ExecuteUserMacro9Command);
            commands.Add(PMID.BtnExecuteMacro10ID, ExecuteUserMacro10Command);

            _keyboardManager.RegisterAllCommands(commands);
        }

        /// <summary>
        /// The handler ignores both the sender and the set of updated IDs. Any control update
        /// therefore raises a property change, and bindings re-read GCodeExecutionAvailable.
        /// </summary>
        private void SetupDelegates()
        {
            ControlsUpdatedEventHandler =
                (c, e) =>
                {
                    // The property name is taken from the lambda expression instead of a string
                    // literal, so it follows the property if it is renamed.
                    RaisePropertyChanged(MethodHelper.GetMethodName(() => GCodeExecutionAvailable));
                };
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Needed for the transition period where BrilaDex is not fully connected to PMTrace
        /// and still some variables are set in code destead of receving them from PMTrace.
        /// Example: PMControls.Instance.ClientSettings....
        /// </summary>   
        private static bool DummyCondition()
        {
            // Always true, so it never blocks any of the checks that include it.
            return true;
        }

        #endregion
    }

}
