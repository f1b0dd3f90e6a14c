/*
 * Exposes the selected server and device names, the filter predicates for several list views, and
 * the flags that enable moving, adding and removing entries in the user macro, jog increment and
 * axis order lists. The name setters write into the selected model object, raise a change
 * notification, then publish a ControlAction with the item's ID and the new text through
 * ControlActionPublished. The Can* flags are computed from the current selection and list each
 * time they are read. The selection setters raise these flags' names so that bound controls read
 * them again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels {
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region /* DATA MEMBERS */



        /// <summary>
        /// Reads from SelectedServer, so it returns an empty string while no server is selected.
        /// </summary>
        public string ServerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((object) this.SelectedServer == null)
                    return string.Empty;
                return this.SelectedServer.Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
              // With no server selected, the value is dropped. An unchanged name returns early, so
              // no duplicate notification or ControlAction is published.
              if (this.SelectedServer == null)
                return;
              if (this.SelectedServer.Name == value)
                return;
              this.SelectedServer.Name = value;
              this.RaisePropertyChanged("ServerName");
              // The action carries the server's ID, a zero numeric value and the new name as its
              // text, with no modifiers.
              ControlAction controlAction = new ControlAction(this.SelectedServer.ID, 0.0, value, CMDModifiers.None);
              EventArgs<ControlAction> eventArgs = new EventArgs<ControlAction>(controlAction);
              this.ControlActionPublished.Raise(this, eventArgs);
            }
        }

        /// <summary>
        /// Works like ServerName, but on SelectedDevice.UserDefinedName and the device's ID.
        /// </summary>
        public string DeviceUserDefinedName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((object) this.SelectedDevice == null)
                    return string.Empty;
                return this.SelectedDevice.UserDefinedName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
              // Without a selected device the value is ignored. An unchanged name publishes
              // nothing.
              if (this.SelectedDevice == null)
                return;
              if (this.SelectedDevice.UserDefinedName == value)
                return;
              this.SelectedDevice.UserDefinedName = value;
              this.RaisePropertyChanged("DeviceUserDefinedName");
              this.ControlActionPublished.Raise(this, new EventArgs<ControlAction>(new ControlAction(this.SelectedDevice.ID, 0.0, value, CMDModifiers.None)));
            }
        }

        /// <summary>
        /// Used as a view filter predicate. The direct cast requires every item in the filtered
        /// collection to be a HardwarePin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _OutputFilter(object obj)
        {
            return ((HardwarePin)obj).IsOutput;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _InputFilter(object obj)
        {
            return ((HardwarePin) obj).IsInput;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _GestureFilter(object obj)
        {
            GestureInfo gestureInfo = (GestureInfo) obj;

            // A gesture passes if it requires exactly BrilaDexA, or if its required flags contain
            // every bit set in Globals.LoadedModule. HasFlag returns true whenever the argument
            // has no bits set.
            return gestureInfo.ModuleRequired == ModuleType.BrilaDexA ||
                gestureInfo.ModuleRequired.HasFlag(Globals.LoadedModule);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _OverflowMacroFilter(object obj)
        {
            UserMacro userMacro = (UserMacro) obj;

            // Only macros at list positions 0 to 3 pass, so the view shows at most the first four.
            // A macro not in the list gets index -1 and also passes.
            return UserMacroList.IndexOf(userMacro) < 4;
        }

        /// <summary>
        /// True only when the selected macro sits at index 1 or later. A selection at index 0, or
        /// one missing from the list (index -1), gives false. The empty setter lets a binding write
        /// to it with no effect.
        /// </summary>
        public bool UserMacroCanMoveUp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SelectedUserMacro != null && this.UserMacroList != null &&
                       this.UserMacroList.Count > 0 && this.UserMacroList.IndexOf(this.SelectedUserMacro) > 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        public bool UserMacroCanMoveDown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With three macros, a selection at index 2 gives false. A selection missing from
                // the list gives -1, which is below Count - 1, so the flag reads true.
                return this.SelectedUserMacro != null && this.UserMacroList != null &&
                       this.UserMacroList.Count > 0 &&
                       this.UserMacroList.IndexOf(this.SelectedUserMacro) < this.UserMacroList.Count - 1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        public bool UserMacroCanBeAdded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Adding stays enabled until the list reaches PMConstants.MaxUserMacroCount
                // entries.
                return UserMacroList != null &&
                       UserMacroList.Count <
                       PMConstants.MaxUserMacroCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        public bool UserMacroCanBeRemoved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Needs a selection and a non-empty list. It does not check that the selection is
                // actually in the list.
                return (SelectedUserMacro != null &&
                       UserMacroList != null) && UserMacroList.Count > 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        public bool JogIncrementCanMoveUp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unlike the macro flags, this does not null-check JogIncrementsList, so it
                // assumes the backing list already exists.
                return this._selectedJogIncrementValues != null && JogIncrementsList.Count > 0 && JogIncrementsList.IndexOf(this._selectedJogIncrementValues) > 0;
            }
        }

        public bool JogIncrementCanMoveDown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._selectedJogIncrementValues != null && JogIncrementsList.Count > 0 && JogIncrementsList.IndexOf(this._selectedJogIncrementValues) < JogIncrementsList.Count - 1;
            }
        }

        public bool JogIncrementCanBeAdded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Adding stays enabled while the list holds fewer than
                // PMConstants.MaxJogIncrementsCount steps.
                return JogIncrementsList.Count < PMConstants.MaxJogIncrementsCount;
            }
        }

        public bool JogIncrementCanBeRemoved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._selectedJogIncrementValues != null && JogIncrementsList.Count > 0; }
        }

        public bool JogIncrementContMarkIsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A step that is already continuous can always toggle its mark. Any other step can
                // be marked only if no step in the list is continuous, which keeps the mark on a
                // single step.
                if (this._selectedJogIncrementValues != null)
                {
                    if (!this._selectedJogIncrementValues.IsContinuous)
                        return !JogIncrementsList.Any(i => i.IsContinuous);
                    return true;
                }
                return false;
            }
        }

        public bool ShortcutGroupsExpanded
        {
            // Reported as expanded whenever _categoryOffset is non-zero. The empty setter discards
            // written values.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _categoryOffset != 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public bool AxisOrderCanMoveUp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Compares AxisToMove with the first entry. The setter stores nothing and only
                // raises the notification, so assigning any value makes the binding read the
                // getter again.
                return this.AxisMoveOrder != null && 
                    this.AxisMoveOrder.Count > 0 && AxisToMove != AxisMoveOrder[0];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.RaisePropertyChanged("AxisOrderCanMoveUp"); }
        }

        public bool AxisOrderCanMoveDown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Compares with the last entry in the order list. The setter only forces the
                // getter to be read again.
                return this.AxisMoveOrder != null &&
                    this.AxisMoveOrder.Count > 0 && AxisToMove != AxisMoveOrder[this.AxisMoveOrder.Count - 1];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.RaisePropertyChanged("AxisOrderCanMoveDown"); }
        }

        public Dictionary<ShortcutGroup, string> ShortcutGroupNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._assignableShortcutGroupNames; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Compares by reference, so a new dictionary with equal contents still replaces
                // the old one and notifies.
                if (this._assignableShortcutGroupNames == value)
                    return;
                this._assignableShortcutGroupNames = value;
                this.RaisePropertyChanged("ShortcutGroupNames");
            }
        }

        public AxisOrderItem AxisToMove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._axisToMove; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
              // Null is ignored, so a binding cannot clear the axis selection.
              if (value == null)
                return;
              if ((object) this._axisToMove == value)
                return;
              this._axisToMove = value;
              this.RaisePropertyChanged("AxisToMove");
            }
        }

        public ObservableCollection<AxisOrderItem> AxisMoveOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._axisMoveOrder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Has no equality check, so every assignment raises a notification, even of the
                // same collection.
                this._axisMoveOrder = value;
                this.RaisePropertyChanged("AxisMoveOrder");
            }
        }

        public UserMacro SelectedUserMacro
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._selectedUserMacro; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
              // Null is ignored, so the macro selection cannot be cleared through the binding.
              if (value == null)
                return;
              if ((object) this._selectedUserMacro == value)
                return;
              this._selectedUserMacro = value;
              // Raises the dependent flag and visibility names so their getters run again against
              // the new selection.
              this.RaisePropertyChanged("SelectedUserMacro");
              this.RaisePropertyChanged("UserMacroCanMoveUp");
              this.RaisePropertyChanged("UserMacroCanMoveDown");
              this.RaisePropertyChanged("UserMacroSettingsVisibility");
              this.RaisePropertyChanged("UserMacroCanBeAdded");
              this.RaisePropertyChanged("UserMacroCanBeRemoved");
            }
        }

        public RangeEnabledObservableCollection<UserMacro> UserMacroList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._userMacroList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._userMacroList = value;
                this.RaisePropertyChanged("UserMacroListString");
            }
        }

        public RangeEnabledObservableCollection<JogStep> JogIncrementsList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._jogIncrementsList; }
        }

        public JogStep SelectedJogIncrementValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // While settings are open, every read rewrites each step's FormattedValue.
                // Continuous steps get the JogStepContinuousText resource and all others get null.
                if (Globals.SettingsAreOpen)
                {
                    foreach (JogStep jogStep in this._jogIncrementsList)
                    {
                        jogStep.FormattedValue = jogStep.IsContinuous ? this._resources["JogStepContinuousText"] as string : (string) null;
                    }
                }
                return this._selectedJogIncrementValues;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The Equals check only runs when a step is already selected. Assigning null over
                // null still raises every notification, and null is accepted here, unlike for
                // macros.
                if (this._selectedJogIncrementValues != null && this._selectedJogIncrementValues.Equals((object)value))
                    return;
                this._selectedJogIncrementValues = value;
                // Raises the selection and the jog flags that depend on it, including the
                // continuous-mark visibility.
                this.RaisePropertyChanged("SelectedJogIncrementValue");
                this.RaisePropertyChanged("JogIncrementCanMoveUp");
                this.RaisePropertyChanged("JogIncrementCanMoveDown");
                this.RaisePropertyChanged("JogIncrementCanBeAdded");
                this.RaisePropertyChanged("JogIncrementCanBeRemoved");
                this.RaisePropertyChanged("JogIncrementContMarkVisibility");
            }
        }

        public CollectionViewSource UserMacro4HeaderList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._userMacro4HeaderList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null is ignored. Any non-null value, even the same instance, is stored and
                // raises a notification.
                if (value == null)
                    return;
                this._userMacro4HeaderList = value;
                this.RaisePropertyChanged("UserMacro4HeaderList");
            }
        }

        #endregion
    }
}
