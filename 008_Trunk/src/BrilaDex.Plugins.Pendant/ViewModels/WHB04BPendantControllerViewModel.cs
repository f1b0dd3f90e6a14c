/*
 * Lets the user edit the button and axis shortcuts of a WHB04B pendant profile and writes the
 * choices back into that profile. Initialize must run first, because the main view model it
 * supplies provides the selected profile, the list of available actions and the IsChanged flag.
 * HandleCurrentProfileChanged then turns the profile into shortcut entities, each holding a
 * filtered view over the available actions whose current item is the assigned function. Bound
 * commands react to the view: a new selection is copied into the profile's shortcut list by index,
 * and releasing the encoder speed slider stores the inverted speed value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;

using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;

using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Core;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.XHCModule;

using System.IO.Ports;
using System.Windows.Data;

namespace BrilaDex.Plugins.Pendant.ViewModels
{
    public class WHB04BPendantControllerViewModel : ViewModelBase, IPendantControllerViewModel
    {
        #region Commands
        private ICommand _encoderSpeedSliderDragStartedCommand;
        public ICommand EncoderSpeedSliderDragStartedCommand
        {
            get
            {
                // Created on the first read and cached, so every binding receives the same command
                // instance; the other commands in this region follow the same pattern.
                return _encoderSpeedSliderDragStartedCommand ?? (_encoderSpeedSliderDragStartedCommand 
                    = new RelayCommand<DragStartedEventArgs>(DragStarted));
            }
        }

        private ICommand _encoderSpeedSliderDragCompletedCommand;
        public ICommand EncoderSpeedSliderDragCompletedCommand
        {
            get
            {
                return _encoderSpeedSliderDragCompletedCommand ?? (_encoderSpeedSliderDragCompletedCommand
                    = new RelayCommand<DragCompletedEventArgs>(DragCompleted));
            }
        }

        private ICommand _pendantButtonFunctionChangedCommand;
        public ICommand PendantButtonFunctionChangedCommand
        {
            get
            {
                return _pendantButtonFunctionChangedCommand ?? (_pendantButtonFunctionChangedCommand 
                    = new RelayCommand<PendantButtonShortcutEntity>(PendantButtonFunctionChanged));
            }
        }

        private ICommand _pendantControlMouseEnterCommand;
        public ICommand PendantControlMouseEnterCommand
        {
            get
            {
                return _pendantControlMouseEnterCommand ?? (_pendantControlMouseEnterCommand
                    = new RelayCommand<IEnumerable<object>>(PendantControlMouseEnter));
            }
        }

        private ICommand _pendantControlMouseLeaveCommand;
        public ICommand PendantControlMouseLeaveCommand
        {
            get
            {
                return _pendantControlMouseLeaveCommand ?? (_pendantControlMouseLeaveCommand
                    = new RelayCommand<IEnumerable<object>>(PendantControlMouseLeave));
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Matches on the mapped reset button alone, without checking modifiers, so it returns
        /// whichever matching entity comes first in the list, or null when there is none.
        /// </summary>
        public PendantButtonShortcutEntity ResetButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.Reset]));
            }
        }

        /// <summary>
        /// Each pair of properties looks up entities by the mapped physical button: this one picks
        /// the entity with no modifier applied, and the SecondEntity property picks the first
        /// entity for that button with any modifier. Both return null when nothing matches, for
        /// example before a profile has been loaded.
        /// </summary>
        public PendantButtonShortcutEntity StopButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.Stop])
                        && x.Shortcut.ModifiersApplied == ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity StopButtonSecondEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.Stop])
                        && x.Shortcut.ModifiersApplied != ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity StartButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.Start])
                        && x.Shortcut.ModifiersApplied == ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity StartButtonSecondEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.Start])
                        && x.Shortcut.ModifiersApplied != ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity FeedPlusButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.FeedPlus])
                        && x.Shortcut.ModifiersApplied == ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity FeedPlusButtonSecondEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.FeedPlus])
                        && x.Shortcut.ModifiersApplied != ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity FeedMinusButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.FeedMinus])
                        && x.Shortcut.ModifiersApplied == ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity FeedMinusButtonSecondEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.FeedMinus])
                        && x.Shortcut.ModifiersApplied != ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity SpindlePlusButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.SpindlePlus])
                        && x.Shortcut.ModifiersApplied == ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity SpindlePlusButtonSecondEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.SpindlePlus])
                        && x.Shortcut.ModifiersApplied != ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity SpindleMinusButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.SpindleMinus])
                        && x.Shortcut.ModifiersApplied == ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity SpindleMinusButtonSecondEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.SpindleMinus])
                        && x.Shortcut.ModifiersApplied != ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity MachineOriginButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.MachineOrigin])
                        && x.Shortcut.ModifiersApplied == ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity MachineOriginButtonSecondEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.MachineOrigin])
                        && x.Shortcut.ModifiersApplied != ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity DivideByTwoButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.DivideByTwo])
                        && x.Shortcut.ModifiersApplied == ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity DivideByTwoButtonSecondEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.DivideByTwo])
                        && x.Shortcut.ModifiersApplied != ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity WorkOriginButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.WorkOrigin])
                        && x.Shortcut.ModifiersApplied == ModifierButtons.None);
            }
        }

        public PendantButtonShortcutEntity WorkOriginButtonSecondEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.WorkOrigin])
                        && x.Shortcut.ModifiersApplied != ModifierButtons.None);
            }
        }

        /// <summary>
        /// Only the unmodified assignment is exposed for the spindle toggle button; no modified
        /// counterpart is looked up.
        /// </summary>
        public PendantButtonShortcutEntity SpindleToggleButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities
                    .FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.WHB04BPendantButtonMappings[WHB04BPendantControl.SpindleToggle])
                        && x.Shortcut.ModifiersApplied == ModifierButtons.None);
            }
        }

        /// <summary>
        /// Returns the entity created at field initialisation; nothing in this class fills it from
        /// a profile.
        /// </summary>
        public PendantButtonShortcutEntity FunctionButtonEntity
        {
            get { return _functionShortcutEntity; }
        }

        /// <summary>
        /// Each entity's ID is the position its shortcut had in the profile's ButtonShortcuts list
        /// when the entity was created, and later writes back to the profile use that ID as the
        /// index.
        /// </summary>
        private List<PendantButtonShortcutEntity> _pendantButtonShortcutEntities =
            new List<PendantButtonShortcutEntity>();
        public List<PendantButtonShortcutEntity> PendantButtonShortcutEntities
        {
            get { return _pendantButtonShortcutEntities; }
            set
            {
                // Raises change notification only when a different list instance is assigned;
                // adding or updating entities inside the list is not announced through this
                // property.
                if (_pendantButtonShortcutEntities != value)
                {
                    _pendantButtonShortcutEntities = value;
                    RaisePropertyChanged("PendantButtonShortcutEntities");
                }
            }
        }

        private List<PendantAxisShortcutEntity> _pendantAxisShortcutEntities =
            new List<PendantAxisShortcutEntity>();
        public List<PendantAxisShortcutEntity> PendantAxisShortcutEntities
        {
            get { return _pendantAxisShortcutEntities; }
            set
            {
                if (_pendantAxisShortcutEntities != value)
                {
                    _pendantAxisShortcutEntities = value;
                    RaisePropertyChanged("PendantAxisShortcutEntities");
                }
            }
        }

        private Dictionary<CompositeID, MinMaxPair> defaultFunctionMinMaxValues = new Dictionary<CompositeID, MinMaxPair>();

        /// <summary>
        /// Holds the slider position, which runs opposite to the profile's encoder speed. Both
        /// directions use 41 minus the other value, so profile 1 shows as 40 and profile 10 as 31.
        /// The setter raises notification even when the value is unchanged.
        /// </summary>
        private double _encoderFullSpeedValue;
        public double EncoderFullSpeedValue
        {
            get { return _encoderFullSpeedValue; }
            set
            {
                _encoderFullSpeedValue = value;
                RaisePropertyChanged("EncoderFullSpeedValue");
            }
        }

        #endregion

        /// <summary>
        /// Set while UpdateInfoFromProfile refills the entities, so that
        /// PendantButtonFunctionChanged ignores calls made in that window and the reload is not
        /// recorded as a user edit.
        /// </summary>
        private bool updatingProfile;
        private PendantMainViewModel mainVM;
        /// <summary>
        /// Resolved from the SimpleIoc default container when the instance is constructed.
        /// </summary>
        private PendantControls controls = SimpleIoc.Default.GetInstance<PendantControls>();
        /// <summary>
        /// Static, so each lock is shared by every instance of this view model, and fills and
        /// re-selections of the button list never overlap across instances. The axis list has its
        /// own lock. A default ReaderWriterLockSlim forbids recursion, so code already holding one
        /// of these locks must not call a method that enters it again.
        /// </summary>
        private static ReaderWriterLockSlim lockerButtonShortcuts = new ReaderWriterLockSlim();
        private static ReaderWriterLockSlim lockerAxisShortcuts = new ReaderWriterLockSlim();

        /// <summary>
        /// The profile being edited; assigned only in HandleCurrentProfileChanged and null until
        /// then.
        /// </summary>
        private Whb04BPendantProfile currentProfile;
        private PendantButtonShortcutEntity _functionShortcutEntity = new PendantButtonShortcutEntity();

        public WHB04BPendantControllerViewModel()
        {
            
        }

        #region Public Interface Methods

        /// <summary>
        /// Must be called before any member that uses mainVM; the explicit cast accepts only a
        /// PendantMainViewModel.
        /// </summary>
        public void Initialize(object vm)
        {
            mainVM = (PendantMainViewModel)vm;
        }
        #endregion

        #region Private Methods

        #region Slider Events
        private void DragStarted(DragStartedEventArgs obj)
        {
            
        }
        /// <summary>
        /// Stores the slider value into the profile only when a drag ends, not on each movement,
        /// and marks the main view model changed; it requires a profile to be loaded.
        /// </summary>
        private void DragCompleted(DragCompletedEventArgs obj)
        {
            // Converts back to the profile scale: a slider value of 31 becomes 40 - 31 + 1 = 10.
            currentProfile.EncoderFullSpeedValue = 40d - _encoderFullSpeedValue + 1d;
            mainVM.IsChanged = true;
        }
        #endregion

        private void UpdateInfoFromProfile(Whb04BPendantProfile profile)
        {
            // A null profile, or one for another device type, leaves the current entities and
            // slider value as they were.
            if (profile == null || !profile.DeviceType.Equals(PendantInputType.WHB04BPendant))
            {
                return;
            }
            // The flag stays set across both fills, so any PendantButtonFunctionChanged call made
            // while action views are being repositioned changes nothing.
            updatingProfile = true;
            
            // Goes through the property so the slider receives change notification; for example, a
            // profile value of 5 shows as 36.
            EncoderFullSpeedValue = 40d - profile.EncoderFullSpeedValue + 1d;

            FillPendantButtonShortcutEntitities(profile);
            FillPendantAxisShortcutEntities(profile);

            updatingProfile = false;
        }

        /// <summary>
        /// Reselects the assigned action of every shortcut after the available controls changed.
        /// </summary>
        private void UpdateAvailableActions()
        {
            UpdateAvailableActionsInPendantButtonShortcutEntities();
            UpdateAvailableActionsInPendantAxisShortcutEntities();
        }

        #region Actions from UI

        /// <summary>
        /// Marks each bound item that implements IPendantShortcutEntity as highlighted, skipping a
        /// null sequence and items of other types; the leave handler below clears the same flag.
        /// </summary>
        private void PendantControlMouseEnter(IEnumerable<object> buttonEntities)
        {
            if(buttonEntities!=null) {
                foreach (object entity in buttonEntities)
                {
                    IPendantShortcutEntity ent = entity as IPendantShortcutEntity;
                    if(ent!=null) {
                        ent.IsHighlighted = true;
                    }
                }
            }
        }

        private void PendantControlMouseLeave(IEnumerable<object> buttonEntities)
        {
            if (buttonEntities != null)
            {
                foreach (object entity in buttonEntities)
                {
                    IPendantShortcutEntity ent = entity as IPendantShortcutEntity;
                    if (ent != null)
                    {
                        ent.IsHighlighted = false;
                    }
                }
            }
        }
        #endregion

        #region Actions from Profile
        /// <summary>
        /// Entities are built only while the list is empty, one per profile shortcut, with the list
        /// index as ID. After that, later profiles only update the existing entities, so the list
        /// keeps the length and order set by the first profile loaded.
        /// </summary>
        private void FillPendantButtonShortcutEntitities(Whb04BPendantProfile profile)
        {
            lockerButtonShortcuts.EnterWriteLock();
            if (_pendantButtonShortcutEntities.Count == 0)
            {
                for (int i = 0, count = profile.ButtonShortcuts.Count; i < count; i++)
                {
                    AddButtonShortcutEntity(profile.ButtonShortcuts[i], i);
                }
            }
            else
            {
                UpdateButtonShortcutEntities(profile.ButtonShortcuts);
            }
            lockerButtonShortcuts.ExitWriteLock();
        }

        /// <summary>
        /// For each existing entity, the first new shortcut that Equals its current shortcut
        /// replaces it; an entity with no equal shortcut keeps its old one. The entity's action
        /// view is then moved to the action whose ID equals the shortcut's FunctionID, and if no
        /// action matches, the previous current item stays.
        /// </summary>
        private void UpdateButtonShortcutEntities(List<ButtonShortcut> newShortcuts)
        {
            int listCount = _pendantButtonShortcutEntities.Count;
            int newListCount = newShortcuts.Count;
            for (int i = 0; i < listCount; i++)
            {
                for (int j = 0; j < newListCount; j++)
                {
                    if (_pendantButtonShortcutEntities[i].Shortcut.Equals(newShortcuts[j]))
                    {
                        _pendantButtonShortcutEntities[i].Shortcut = newShortcuts[j];
                        break;
                    }
                }
                
                // Runs whether or not a new shortcut matched, so the view always follows the
                // shortcut the entity now holds.
                foreach (ControlActionData action in _pendantButtonShortcutEntities[i].ActionView.View)
                {
                    if (action.ID.Equals(_pendantButtonShortcutEntities[i].Shortcut.FunctionID))
                    {
                        _pendantButtonShortcutEntities[i].ActionView.View.MoveCurrentTo(action);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Creates an entity whose view covers mainVM.AvailableActions filtered to button actions,
        /// then sets the view's current item to reflect the shortcut's function.
        /// </summary>
        private void AddButtonShortcutEntity(ButtonShortcut shortcut, int number)
        {
            PendantButtonShortcutEntity entity = new PendantButtonShortcutEntity();

            entity.ID = number;
            entity.Shortcut = shortcut;

            CollectionViewEntity view = new CollectionViewEntity(new CollectionViewSource
            {
                Source = mainVM.AvailableActions
            }, ShortcutButtonActionFilter);

            // Refresh applies the filter before positioning, so position 0 below is the first
            // button or undefined action.
            view.View.Refresh();

            // A shortcut with no defined function takes the first action in the filtered view and
            // stores that action's ID, which requires the view to hold at least one item.
            // Otherwise the action with the same ID is selected, and if none matches, the view
            // keeps its default position.
            if (entity.Shortcut.FunctionID.ControlType.Equals(PMControlType.NotDefined))
            {
                view.View.MoveCurrentToPosition(0);
                entity.Shortcut.FunctionID = ((ControlActionData)view.View.CurrentItem).ID;
            }
            else
            {
                foreach (ControlActionData action in view.View)
                {
                    if (action.ID.Equals(shortcut.FunctionID))
                    {
                        view.View.MoveCurrentTo(action);
                        break;
                    }
                }
            }

            entity.ActionView = view;

            _pendantButtonShortcutEntities.Add(entity);
        }

        /// <summary>
        /// Handles a selection change in an entity's action view outside a profile reload. If the
        /// selected action differs from the stored function, the shortcut takes the new ID, is
        /// copied into the profile at its index, and the main view model is marked changed.
        /// Selecting the same action again changes nothing.
        /// </summary>
        private void PendantButtonFunctionChanged(PendantButtonShortcutEntity buttonEntity)
        {
            if(!updatingProfile) {
                if (buttonEntity != null && buttonEntity.ActionView.View.CurrentItem!=null)
                {
                    CompositeID newFunction = ((ControlActionData)buttonEntity.ActionView.View.CurrentItem).ID;
                    if (!buttonEntity.Shortcut.FunctionID.Equals(newFunction))
                    {
                        buttonEntity.Shortcut.FunctionID = newFunction;
                        UpdateButtonShortcutInProfile(buttonEntity);
                        mainVM.IsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// ID serves as the index into the profile's list, and a missing profile or an ID at or
        /// past the list's end leaves the profile unchanged. Example: with 16 shortcuts, IDs 0 to
        /// 15 are written and ID 16 is ignored.
        /// </summary>
        private void UpdateButtonShortcutInProfile(PendantButtonShortcutEntity shortcutToUpdate)
        {
            if (currentProfile != null && currentProfile.ButtonShortcuts.Count > shortcutToUpdate.ID)
            {
                currentProfile.ButtonShortcuts[shortcutToUpdate.ID] = shortcutToUpdate.Shortcut;
            }
        }

        /// <summary>
        /// Re-selects in each button entity's view the action matching its stored FunctionID, for
        /// use after mainVM.AvailableActions changes. An entity whose function is no longer offered
        /// keeps whatever item its view currently has.
        /// </summary>
        private void UpdateAvailableActionsInPendantButtonShortcutEntities()
        {
            lockerButtonShortcuts.EnterWriteLock();
            foreach (PendantButtonShortcutEntity entity in PendantButtonShortcutEntities)
            {
                foreach (ControlActionData action in entity.ActionView.View)
                {
                    if (action.ID.Equals(entity.Shortcut.FunctionID))
                    {
                        entity.ActionView.View.MoveCurrentTo(action);
                        break;
                    }
                }
            }
            lockerButtonShortcuts.ExitWriteLock();
        }

        /// <summary>
        /// Uses the same scheme as the button fill, under the separate axis lock: the first profile
        /// creates entities with index IDs, and later profiles update them in place.
        /// </summary>
        private void FillPendantAxisShortcutEntities(Whb04BPendantProfile profile)
        {
            lockerAxisShortcuts.EnterWriteLock();
            if (_pendantAxisShortcutEntities.Count == 0)
            {
                for (int i = 0, count = profile.AxisShortcuts.Count; i < count; i++)
                {
                    AddAxisShortcutEntity(profile.AxisShortcuts[i], i);
                }
            }
            else
            {
                UpdateAxisShortcutEntities(profile.AxisShortcuts);
            }
            lockerAxisShortcuts.ExitWriteLock();
        }

        /// <summary>
        /// Unlike the button update, matching here compares only the Button of each shortcut, so
        /// the first new shortcut on the same button replaces the entity's whole shortcut object.
        /// </summary>
        private void UpdateAxisShortcutEntities(List<AxisShortcutMinMax> newShortcuts)
        {
            int listCount = _pendantAxisShortcutEntities.Count;
            int newListCount = newShortcuts.Count;
            for (int i = 0; i < listCount; i++)
            {
                for (int j = 0; j < newListCount; j++)
                {
                    if (_pendantAxisShortcutEntities[i].Shortcut.Button.Equals(newShortcuts[j].Button))
                    {
                        _pendantAxisShortcutEntities[i].Shortcut = newShortcuts[j];
                        break;
                    }
                }
                foreach (ControlActionData action in _pendantAxisShortcutEntities[i].ActionView.View)
                {
                    if (action.ID.Equals(_pendantAxisShortcutEntities[i].Shortcut.FunctionID))
                    {
                        _pendantAxisShortcutEntities[i].ActionView.View.MoveCurrentTo(action);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors AddButtonShortcutEntity with a view filtered to numeric-value actions. The same
        /// positioning rules apply, including the need for at least one item when the function is
        /// undefined.
        /// </summary>
        private void AddAxisShortcutEntity(AxisShortcutMinMax shortcut, int number)
        {
            PendantAxisShortcutEntity entity = new PendantAxisShortcutEntity();

            entity.ID = number;
            entity.Shortcut = shortcut;

            CollectionViewEntity view = new CollectionViewEntity(new CollectionViewSource
            {
                Source = mainVM.AvailableActions
            }, ShortcutAxisActionFilter);

            entity.ActionView = view;
            entity.ActionView.View.Refresh();

            if(entity.Shortcut.FunctionID.ControlType.Equals(PMControlType.NotDefined))
            {
                view.View.MoveCurrentToPosition(0);
                entity.Shortcut.FunctionID = ((ControlActionData)view.View.CurrentItem).ID;
            }
            else
            {
                foreach (ControlActionData action in entity.ActionView.View)
                {
                    if (action.ID.Equals(shortcut.FunctionID))
                    {
                        entity.ActionView.View.MoveCurrentTo(action);
                        break;
                    }
                }
            }

            _pendantAxisShortcutEntities.Add(entity);
        }

        /// <summary>
        /// Writes the axis shortcut back at index ID, under the same null and bounds checks as the
        /// button version.
        /// </summary>
        private void UpdateAxisShortcutInProfile(PendantAxisShortcutEntity shortcutToUpdate)
        {
            if (currentProfile != null && currentProfile.AxisShortcuts.Count > shortcutToUpdate.ID)
            {
                currentProfile.AxisShortcuts[shortcutToUpdate.ID] = shortcutToUpdate.Shortcut;
            }
        }
        #endregion

        #region Filter Methods
        /// <summary>
        /// Button views list actions of control type Button plus those of type NotDefined; the cast
        /// requires every item in AvailableActions to be a ControlActionData.
        /// </summary>
        private bool ShortcutButtonActionFilter(object itemObject)
        {
            ControlActionData action = (ControlActionData)itemObject;
            return (action.ID.ControlType == PMControlType.Button
                || action.ID.ControlType == PMControlType.NotDefined);
        }


        /// <summary>
        /// Axis views list actions of control type NumVal plus those of type NotDefined, with the
        /// same cast requirement as the button filter.
        /// </summary>
        private bool ShortcutAxisActionFilter(object itemObject)
        {
            ControlActionData action = (ControlActionData)itemObject;
            return (action.ID.ControlType == PMControlType.NumVal
                || action.ID.ControlType == PMControlType.NotDefined);
        }
        #endregion

        /// <summary>
        /// Does for the axis entities what the button re-selection does, under the axis lock.
        /// </summary>
        private void UpdateAvailableActionsInPendantAxisShortcutEntities()
        {
            lockerAxisShortcuts.EnterWriteLock();
            foreach (PendantAxisShortcutEntity entity in PendantAxisShortcutEntities)
            {
                foreach (ControlActionData id in entity.ActionView.View)
                {
                    if (id.ID.Equals(entity.Shortcut.FunctionID))
                    {
                        entity.ActionView.View.MoveCurrentTo(id);
                        break;
                    }
                }
            }
            lockerAxisShortcuts.ExitWriteLock();
        }

        #endregion

        #region IPendantControllerViewModel

        /// <summary>
        /// Called when the main view model's selection changes; the selected profile must be a
        /// Whb04BPendantProfile or null. A null profile or one for another device still becomes
        /// currentProfile, but UpdateInfoFromProfile then leaves the entities untouched.
        /// </summary>
        public void HandleCurrentProfileChanged()
        {
            currentProfile = (Whb04BPendantProfile)mainVM.SelectedProfile;
            UpdateInfoFromProfile(currentProfile);
        }

        /// <summary>
        /// Only re-selects current items and builds no new entities, so the shortcuts already shown
        /// keep their existing entities.
        /// </summary>
        public void HandleAvailableControlsUpdated()
        {
            UpdateAvailableActions();
        }

        public void HandleSubscribedControlsUpdated(ControlStatePackage updatedControls)
        {
            
        }
        #endregion
    }
}
