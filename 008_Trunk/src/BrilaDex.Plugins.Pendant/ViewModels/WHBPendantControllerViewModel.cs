/*
 * Backs the settings page of a WHB04L pendant. It mirrors the selected profile's button and axis
 * shortcuts as bindable entities, and each entity gets a filtered view of the main view model's
 * available actions. Initialize must run first, because every profile, action and change-flag
 * access goes through the main view model. HandleCurrentProfileChanged loads a profile: the first
 * load builds both entity lists, and later loads rebind the existing entities by button and move
 * each view to the stored function. HandleAvailableControlsUpdated realigns those selections, and
 * user edits from the views and the encoder slider go straight into the current profile and set
 * IsChanged.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Core;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.XHCModule;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Serialization;
using static BrilaDex.Plugins.Pendant.Constants.PluginConstants;
using Enumerations = BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.Plugins.Pendant.ViewModels
{
    public class WHBPendantControllerViewModel : ViewModelBase, IPendantControllerViewModel
    {
        #region Fields
        /// <summary>
        /// True only while UpdateInfoFromProfile runs, so PendantButtonFunctionChanged ignores
        /// selection changes made while a profile is being loaded instead of treating them as user
        /// edits and setting IsChanged.
        /// </summary>
        private bool updatingProfile = false;
        /// <summary>
        /// Set by Initialize; supplies AvailableActions for every entity view, SelectedProfile on
        /// profile changes and the IsChanged flag that user edits raise.
        /// </summary>
        private PendantMainViewModel mainVM;

        /// <summary>
        /// Each entity's ID is its index in the profile's ButtonShortcuts, and
        /// UpdateButtonShortcutInProfile uses that ID to write an edited shortcut back into the
        /// profile.
        /// </summary>
        private List<PendantButtonShortcutEntity> _pendantButtonShortcutEntities = new List<PendantButtonShortcutEntity>();
        private List<PendantAxisShortcutEntity> _pendantAxisShortcutEntities = new List<PendantAxisShortcutEntity>();

        /// <summary>
        /// The profile being edited; edits replace items in its shortcut lists or set its encoder
        /// value directly rather than working on a copy.
        /// </summary>
        private Whb04LPendantProfile currentProfile = null;

        private Dictionary<CompositeID, MinMaxPair> defaultFunctionMinMaxValues = new Dictionary<CompositeID, MinMaxPair>();

        /// <summary>
        /// Static, so every instance of this view model shares these locks. ReaderWriterLockSlim
        /// rejects recursion by default, so a method holding one of these write locks must not call
        /// another method that takes the same lock.
        /// </summary>
        private static System.Threading.ReaderWriterLockSlim lockerButtonShortcuts = new System.Threading.ReaderWriterLockSlim();
        private static System.Threading.ReaderWriterLockSlim lockerAxisShortcuts = new System.Threading.ReaderWriterLockSlim();
        #endregion

        #region Constructor
        public WHBPendantControllerViewModel() { }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// The cast throws InvalidCastException if the argument is not a PendantMainViewModel;
        /// calling anything that reads mainVM before this leaves it null.
        /// </summary>
        public void Initialize(object vm)
        {
            mainVM = (PendantMainViewModel)vm;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each command is created on first read and cached in its backing field, so repeated
        /// binding reads get the same instance.
        /// </summary>
        public ICommand EncoderSpeedSliderDragStartedCommand => _encoderSpeedSliderDragStartedCommand ?? (_encoderSpeedSliderDragStartedCommand = new RelayCommand<DragStartedEventArgs>(DragStarted));
        public ICommand EncoderSpeedSliderDragCompletedCommand => _encoderSpeedSliderDragCompletedCommand ?? (_encoderSpeedSliderDragCompletedCommand = new RelayCommand<DragCompletedEventArgs>(DragCompleted));

        public ICommand PendantButtonFunctionChangedCommand => _pendantButtonFunctionChangedCommand
                    ?? (_pendantButtonFunctionChangedCommand = new RelayCommand<PendantButtonShortcutEntity>(PendantButtonFunctionChanged));

        public ICommand PendantControlMouseEnterCommand => _pendantControlMouseEnterCommand
                    ?? (_pendantControlMouseEnterCommand = new RelayCommand<IPendantShortcutEntity>(PendantControlMouseEnter));

        public ICommand PendantControlMouseLeaveCommand => _pendantControlMouseLeaveCommand
                    ?? (_pendantControlMouseLeaveCommand = new RelayCommand<IPendantShortcutEntity>(PendantControlMouseLeave));

        /// <summary>
        /// These getters look up, on every read, the entity whose shortcut button equals the mapped
        /// button for one fixed pendant control. First throws InvalidOperationException when
        /// nothing matches, and that includes any read before the first profile has filled the
        /// list.
        /// </summary>
        public PendantButtonShortcutEntity ResetButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Reset]));
        public PendantButtonShortcutEntity StopButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Stop]));
        public PendantButtonShortcutEntity StartButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Start]));
        public PendantButtonShortcutEntity GoToZeroButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.GoToZero]));
        public PendantButtonShortcutEntity SpindleButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Spindle]));
        public PendantButtonShortcutEntity DivideByTwoButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.DivideByTwo]));
        public PendantButtonShortcutEntity GoHomeButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.GoHome]));
        public PendantButtonShortcutEntity Macro1ButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Macro1]));
        public PendantButtonShortcutEntity StepButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Step]));
        public PendantButtonShortcutEntity RewindButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Rewind]));
        public PendantButtonShortcutEntity ProbeZButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.ProbeZ]));
        public PendantButtonShortcutEntity ZeroAxisButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.ZeroAxis]));
        public PendantButtonShortcutEntity SafeZButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.SafeZ]));
        public PendantButtonShortcutEntity Macro2ButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Macro2]));
        public PendantButtonShortcutEntity Macro3ButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Macro3]));
        public PendantButtonShortcutEntity Macro6ButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Macro6]));
        public PendantButtonShortcutEntity Macro7ButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.Macro7]));
        public PendantButtonShortcutEntity MPGButtonEntity => _pendantButtonShortcutEntities.First(x => x.Shortcut.Button
                                                                .Equals(WHBPendantButtonMappings[WHBPendantControl.MPG]));
        /// <summary>
        /// Change notification is raised only when a different list instance is assigned; entities
        /// added to the existing list by AddButtonShortcutEntity raise nothing here.
        /// </summary>
        public List<PendantButtonShortcutEntity> PendantButtonShortcutEntities
        {
            get => _pendantButtonShortcutEntities;
            set
            {
                if (_pendantButtonShortcutEntities != value)
                {
                    _pendantButtonShortcutEntities = value;
                    RaisePropertyChanged(nameof(PendantButtonShortcutEntities));
                }
            }
        }
        public List<PendantAxisShortcutEntity> PendantAxisShortcutEntities
        {
            get => _pendantAxisShortcutEntities;
            set
            {
                if (_pendantAxisShortcutEntities != value)
                {
                    _pendantAxisShortcutEntities = value;
                    RaisePropertyChanged(nameof(PendantAxisShortcutEntities));
                }
            }
        }

        /// <summary>
        /// Resolved from the default SimpleIoc container when this instance is constructed, so
        /// PendantControls has to be registered before that.
        /// </summary>
        private PendantControls controls = SimpleIoc.Default.GetInstance<PendantControls>();
        private double _encoderFullSpeedValue;
        private ICommand _pendantButtonFunctionChangedCommand;
        private ICommand _pendantControlMouseEnterCommand;
        private ICommand _pendantControlMouseLeaveCommand;
        private ICommand _encoderSpeedSliderDragStartedCommand;
        private ICommand _encoderSpeedSliderDragCompletedCommand;

        /// <summary>
        /// Slider value, kept as the reverse of the profile's value: slider = 41 - profile. For
        /// example, profile 1 shows as 40 and profile 40 shows as 1. The setter raises
        /// PropertyChanged even when the value is unchanged.
        /// </summary>
        public double EncoderFullSpeedValue
        {
            get => _encoderFullSpeedValue;
            set
            {
                _encoderFullSpeedValue = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// Nothing happens when a drag starts; only the completed drag is written back.
        /// </summary>
        private void DragStarted(DragStartedEventArgs obj)
        {
            return;
        }

        /// <summary>
        /// Writes the value back only when the drag ends, using the same 41-minus mapping so a load
        /// and save round-trips. For example, slider 30 stores 11. It needs a loaded profile,
        /// because currentProfile is read without a null check.
        /// </summary>
        private void DragCompleted(DragCompletedEventArgs obj)
        {
            currentProfile.EncoderFullSpeedValue = 40 - _encoderFullSpeedValue + 1;
            mainVM.IsChanged = true;
        }

        /// <summary>
        /// Refreshes the entities and slider from a profile. A null profile or one of another
        /// device type returns at once and leaves the current entities as they were.
        /// </summary>
        private void UpdateInfoFromProfile(Whb04LPendantProfile profile)
        {
            if (profile == null || !profile.DeviceType.Equals(PendantInputType.WHB04LPendant)) { return; }

            updatingProfile = true;

            // Buttons are filled before axes; each fill takes its own write lock, so the two never
            // nest.
            FillPendantButtonShortcutEntitities(profile);
            FillPendantAxisShortcutEntities(profile);
            // Maps the stored value onto the slider: profile 11 gives (40 - 11) + 1 = 30.
            EncoderFullSpeedValue = (40 - profile.EncoderFullSpeedValue) + 1;

            // Reset after both lists and the slider are updated, so later selection changes count
            // as edits again.
            updatingProfile = false;
        }

        /// <summary>
        /// Realigns the selections of both entity groups after the main view model's action list
        /// changes.
        /// </summary>
        private void UpdateAvailableActions()
        {
            UpdateAvailableActionsInPendantButtonShortcutEntities();
            UpdateAvailableActionsInPendantAxisShortcutEntities();
        }

        /// <summary>
        /// Toggles highlighting for the control under the mouse; null arguments from the binding
        /// are ignored.
        /// </summary>
        private void PendantControlMouseEnter(IPendantShortcutEntity buttonEntity)
        {
            if (buttonEntity == null) { return; }
            buttonEntity.IsHighlighted = true;
        }

        private void PendantControlMouseLeave(IPendantShortcutEntity buttonEntity)
        {
            if (buttonEntity == null) { return; }
            buttonEntity.IsHighlighted = false;
        }

        #region Button Shortcut-Related Methods
        /// <summary>
        /// The first profile builds one entity per button shortcut. Every later profile only
        /// rebinds those entities, so the entity count stays fixed at the first profile's count.
        /// </summary>
        private void FillPendantButtonShortcutEntitities(Whb04LPendantProfile profile)
        {
            lockerButtonShortcuts.EnterWriteLock();
            
            //The number of entites will always equal the number of buttons, so if it's filled we don't care
            if (_pendantButtonShortcutEntities.Count == 0)
            {
                var count = profile.ButtonShortcuts.Count;
                for (int i = 0; i < count; i++)
                {
                    // The loop index becomes the entity ID, linking the entity to the same
                    // position in the profile's ButtonShortcuts.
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
        /// Pairs each existing entity with the first new shortcut that has the same Button and
        /// adopts it; an entity with no match keeps its previous shortcut. Each view is then moved
        /// to the action whose ID equals the shortcut's FunctionID, and if no action matches, the
        /// view's current item stays where it was.
        /// </summary>
        private void UpdateButtonShortcutEntities(List<ButtonShortcut> newShortcuts)
        {
            var entityCount = _pendantButtonShortcutEntities.Count;
            var shortcutCount = newShortcuts.Count;

            for (int i = 0; i < entityCount; i++)
            {
                for (int j = 0; j < shortcutCount; j++)
                {
                    if (_pendantButtonShortcutEntities[i].Shortcut.Button.Equals(newShortcuts[j].Button))
                    {
                        _pendantButtonShortcutEntities[i].Shortcut = newShortcuts[j];
                        break;
                    }
                }

                foreach(var item in _pendantButtonShortcutEntities[i].ActionView.View)
                {
                    if(((ControlActionData)item).ID.Equals(_pendantButtonShortcutEntities[i].Shortcut.FunctionID))
                    {
                        _pendantButtonShortcutEntities[i].ActionView.View.MoveCurrentTo(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one entity with its own CollectionViewSource over the shared AvailableActions,
        /// filtered to button-type actions, so each entity keeps a separate current selection.
        /// </summary>
        private void AddButtonShortcutEntity(ButtonShortcut shortcut, int number)
        {
            var entity = new PendantButtonShortcutEntity();
            entity.ID = number;
            entity.Shortcut = shortcut;

            var entityView = new CollectionViewEntity(new CollectionViewSource()
            {
                Source = mainVM.AvailableActions,
            }, ShortcutButtonActionFilter);
            // Refreshed before selecting so the filter has been applied and positions refer to
            // filtered items.
            entityView.View.Refresh();

            // An undefined function is replaced by the first filtered action, and that ID is
            // written into the shortcut object itself. This assumes the filtered view has at least
            // one item, since an empty view leaves CurrentItem null and its ID is then read.
            if (entity.Shortcut.FunctionID.ControlType.Equals(Enumerations.PMControlType.NotDefined))
            {
                entityView.View.MoveCurrentToPosition(0);
                entity.Shortcut.FunctionID = ((ControlActionData)entityView.View.CurrentItem).ID;
            }
            else
            {
                // Otherwise the view is moved to the action with the stored ID; if none matches,
                // the view keeps whatever current item it had.
                foreach(var item in entityView.View)
                {
                    if(((ControlActionData)item).ID.Equals(shortcut.FunctionID))
                    {
                        entityView.View.MoveCurrentTo(item);
                        break;
                    }
                }
            }

            entity.ActionView = entityView;
            _pendantButtonShortcutEntities.Add(entity);
        }

        /// <summary>
        /// Handles a new selection in a button's action view. It is skipped while a profile loads,
        /// for a null entity, or when nothing is selected. A change is applied only when the
        /// selected ID differs from the stored one: the shortcut is updated, copied into the
        /// profile and the page is marked changed.
        /// </summary>
        private void PendantButtonFunctionChanged(PendantButtonShortcutEntity buttonEntity)
        {
            if (updatingProfile) { return; }
            if (buttonEntity == null) { return; }
            if (buttonEntity.ActionView.View.CurrentItem == null) { return; }

            var functionID = ((ControlActionData)buttonEntity.ActionView.View.CurrentItem).ID;

            if (!buttonEntity.Shortcut.FunctionID.Equals(functionID))
            {
                buttonEntity.Shortcut.FunctionID = functionID;
                UpdateButtonShortcutInProfile(buttonEntity);
                mainVM.IsChanged = true;
            }
        }

        /// <summary>
        /// Uses the entity ID as an index into the profile's ButtonShortcuts. Nothing is written
        /// when no profile is loaded or the index is out of range; for example, ID 5 against 4
        /// shortcuts is skipped.
        /// </summary>
        private void UpdateButtonShortcutInProfile(PendantButtonShortcutEntity shortcutToUpdate)
        {
            if (currentProfile != null)
            {
                if (currentProfile.ButtonShortcuts.Count > shortcutToUpdate.ID)
                {
                    currentProfile.ButtonShortcuts[shortcutToUpdate.ID] = shortcutToUpdate.Shortcut;
                }
            }
        }

        /// <summary>
        /// After the action list changes, each button view is moved back to the action matching its
        /// stored FunctionID; views with no matching action keep their current item.
        /// </summary>
        private void UpdateAvailableActionsInPendantButtonShortcutEntities()
        {
            lockerButtonShortcuts.EnterWriteLock();

            foreach (var entity in PendantButtonShortcutEntities)
            {
                foreach (var item in entity.ActionView.View)
                {
                    if (((ControlActionData)item).ID.Equals(entity.Shortcut.FunctionID))
                    {
                        entity.ActionView.View.MoveCurrentTo(item);
                        break;
                    }
                }
            }

            lockerButtonShortcuts.ExitWriteLock();
        }
        #endregion

        #region Axis Shortcut-Related Methods
        /// <summary>
        /// Same pattern as the button fill: the first profile builds one axis entity per shortcut,
        /// and later profiles only rebind the existing ones.
        /// </summary>
        private void FillPendantAxisShortcutEntities(Whb04LPendantProfile profile)
        {
            lockerAxisShortcuts.EnterWriteLock();

            if (_pendantAxisShortcutEntities.Count == 0)
            {
                var count = profile.AxisShortcuts.Count;
                for (int i = 0; i < count; i++)
                {
                    // The index becomes the entity ID, linking the entity to the same position in
                    // the profile's AxisShortcuts.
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
        /// Adopts the first new axis shortcut with the same Button for each entity, or keeps the
        /// old one if none matches. It then moves the entity's view to the action whose ID equals
        /// the shortcut's FunctionID.
        /// </summary>
        private void UpdateAxisShortcutEntities(List<AxisShortcutMinMax> newShortcuts)
        {
            var entityCount = _pendantAxisShortcutEntities.Count;
            var shortcutCount = newShortcuts.Count;

            for (int i = 0; i < entityCount; i++)
            {
                for (int j = 0; j < shortcutCount; j++)
                {
                    if (_pendantAxisShortcutEntities[i].Shortcut.Button.Equals(newShortcuts[j].Button))
                    {
                        _pendantAxisShortcutEntities[i].Shortcut = newShortcuts[j];
                        break;
                    }
                }

                foreach(var item in _pendantAxisShortcutEntities[i].ActionView.View)
                {
                    if(((ControlActionData)item).ID.Equals(_pendantAxisShortcutEntities[i].Shortcut.FunctionID))
                    {
                        _pendantAxisShortcutEntities[i].ActionView.View.MoveCurrentTo(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds an axis entity whose private view over AvailableActions is filtered to
        /// numeric-value actions, so it offers different choices from a button entity.
        /// </summary>
        private void AddAxisShortcutEntity(AxisShortcutMinMax shortcut, int number)
        {
            var entity = new PendantAxisShortcutEntity();
            entity.ID = number;
            entity.Shortcut = shortcut;

            var entityView = new CollectionViewEntity(new CollectionViewSource()
            {
                Source = mainVM.AvailableActions,
            }, ShortcutAxisActionFilter);

            entity.ActionView = entityView;

            entity.ActionView.View.Refresh();
            
            // An undefined function takes the first filtered action's ID and stores it in the
            // shortcut. This assumes the filtered view is not empty.
            if (entity.Shortcut.FunctionID.ControlType.Equals(Enumerations.PMControlType.NotDefined))
            {
                entityView.View.MoveCurrentToPosition(0);
                entity.Shortcut.FunctionID = ((ControlActionData)entityView.View.CurrentItem).ID;
            }
            else
            {
                foreach (var item in entity.ActionView.View)
                {
                    if (((ControlActionData)item).ID.Equals(shortcut.FunctionID))
                    {
                        entity.ActionView.View.MoveCurrentTo(item);
                        break;
                    }
                }
            }

            _pendantAxisShortcutEntities.Add(entity);
        }

        /// <summary>
        /// Copies an axis entity's shortcut into the profile at the index given by its ID. It does
        /// nothing without a profile or when the ID is out of range.
        /// </summary>
        private void UpdateAxisShortcutInProfile(PendantAxisShortcutEntity shortcutToUpdate)
        {
            if (currentProfile != null)
            {
                if (currentProfile.AxisShortcuts.Count > shortcutToUpdate.ID)
                {
                    currentProfile.AxisShortcuts[shortcutToUpdate.ID] = shortcutToUpdate.Shortcut;
                }
            }
        }

        /// <summary>
        /// Realigns each axis view to its stored FunctionID under the axis write lock; the typed
        /// foreach casts every view item to ControlActionData.
        /// </summary>
        private void UpdateAvailableActionsInPendantAxisShortcutEntities()
        {
            lockerAxisShortcuts.EnterWriteLock();

            foreach (var entity in PendantAxisShortcutEntities)
            {
                foreach(ControlActionData action in entity.ActionView.View)
                {
                    if(action.ID.Equals(entity.Shortcut.FunctionID))
                    {
                        entity.ActionView.View.MoveCurrentTo(action);
                        break;
                    }
                }
            }

            lockerAxisShortcuts.ExitWriteLock();
        }
        #endregion

        #region Interface Methods
        /// <summary>
        /// The cast throws if the selected profile is another profile type. A null selection sets
        /// currentProfile to null, and UpdateInfoFromProfile then returns without changing
        /// anything.
        /// </summary>
        public void HandleCurrentProfileChanged()
        {
            currentProfile = (Whb04LPendantProfile)mainVM.SelectedProfile;
            UpdateInfoFromProfile(currentProfile);
        }

        public void HandleAvailableControlsUpdated()
        {
            UpdateAvailableActions();
        }

        /// <summary>
        /// Control state updates do not affect this page, so nothing is done.
        /// </summary>
        public void HandleSubscribedControlsUpdated(ControlStatePackage updatedControls)
        {
            return;
        }
        #endregion

        /// <summary>
        /// Button entities offer button actions plus NotDefined ones, so an unassigned choice
        /// remains selectable.
        /// </summary>
        private bool ShortcutButtonActionFilter(object itemObject)
        {
            var myItem = (ControlActionData)itemObject;
            return myItem.ID.ControlType == Enumerations.PMControlType.Button || myItem.ID.ControlType == Enumerations.PMControlType.NotDefined;
        }

        /// <summary>
        /// Axis entities offer numeric-value actions plus NotDefined ones.
        /// </summary>
        private bool ShortcutAxisActionFilter(object itemObject)
        {
            var myItem = (ControlActionData)itemObject;
            return myItem.ID.ControlType == Enumerations.PMControlType.NumVal || myItem.ID.ControlType == Enumerations.PMControlType.NotDefined;
        }
    }
}
