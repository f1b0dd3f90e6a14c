/*
 * Binds one pendant's button and axis shortcuts to selectable action lists and writes the user's
 * choices back into the selected profile. The owning main view model must call Initialize first,
 * because building entities reads its AvailableActions. HandleCurrentProfileChanged builds the
 * entity lists on first use and afterwards updates them in place. HandleAvailableControlsUpdated
 * reselects each entity's current action. HandleSubscribedControlsUpdated refreshes the FRO
 * potentiometer range. Selection commands change a shortcut's FunctionID, copy the shortcut into
 * currentProfile by entity ID and set mainVM.IsChanged.
 */
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Interfaces.Communication;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Core;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.ViewModels;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Data;
using System.Windows.Input;

namespace BrilaDex.Plugins.Pendant.ViewModels
{
    public class ObneVikControllerViewModel
        : ViewModelBase, IPendantControllerViewModel
    {
        /// <summary>
        /// Static, so every instance of this class shares both locks; the write lock is held for
        /// each pass that fills or reselects the matching entity list.
        /// </summary>
        private static ReaderWriterLockSlim lockerButtonShortcuts = new ReaderWriterLockSlim();
        private static ReaderWriterLockSlim lockerAxisShortcuts = new ReaderWriterLockSlim();

        #region Private Properties
        
        /// <summary>
        /// Set only by Initialize; the fill, update and change handlers all dereference it.
        /// </summary>
        private PendantMainViewModel mainVM;
        /// <summary>
        /// The profile that edits are written into; assigned from mainVM.SelectedProfile in
        /// HandleCurrentProfileChanged.
        /// </summary>
        private BrilaDex.Plugins.Pendant.Models.ObneVikProfile currentProfile;
        /// <summary>
        /// True only while entities are being filled from a profile, so that
        /// PendantButtonFunctionChanged ignores selection changes arriving in that window instead
        /// of recording them as user edits.
        /// </summary>
        private bool updatingProfile;

        #endregion

        #region Entity Properties

        /// <summary>
        /// Finds the entity whose shortcut's Button equals the mapped F1 button; First throws
        /// InvalidOperationException while no entity matches, for example before any profile has
        /// been loaded and the list is empty.
        /// </summary>
        public BrilaDex.Plugins.Pendant.Models.PendantButtonShortcutEntity F1ButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities.First(x => x.Shortcut.Button.Equals(PluginConstants.ObneVikButtonMappings[BrilaDex.Plugins.Pendant.Models.ObneVikButton.F1]));
            }
        }
        public BrilaDex.Plugins.Pendant.Models.PendantButtonShortcutEntity F2ButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities.First(x => x.Shortcut.Button.Equals(PluginConstants.ObneVikButtonMappings[BrilaDex.Plugins.Pendant.Models.ObneVikButton.F2]));
            }
        }
        public BrilaDex.Plugins.Pendant.Models.PendantButtonShortcutEntity F3ButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities.First(x => x.Shortcut.Button.Equals(PluginConstants.ObneVikButtonMappings[BrilaDex.Plugins.Pendant.Models.ObneVikButton.F3]));
            }
        }
        public BrilaDex.Plugins.Pendant.Models.PendantButtonShortcutEntity F4ButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities.First(x => x.Shortcut.Button.Equals(PluginConstants.ObneVikButtonMappings[BrilaDex.Plugins.Pendant.Models.ObneVikButton.F4]));
            }
        }
        public BrilaDex.Plugins.Pendant.Models.PendantButtonShortcutEntity F5ButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities.First(x => x.Shortcut.Button.Equals(PluginConstants.ObneVikButtonMappings[BrilaDex.Plugins.Pendant.Models.ObneVikButton.F5]));
            }
        }
        public BrilaDex.Plugins.Pendant.Models.PendantButtonShortcutEntity MinusButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities.First(x => x.Shortcut.Button.Equals(PluginConstants.ObneVikButtonMappings[BrilaDex.Plugins.Pendant.Models.ObneVikButton.Minus]));
            }
        }
        public BrilaDex.Plugins.Pendant.Models.PendantButtonShortcutEntity PlusButtonEntity
        {
            get
            {
                return _pendantButtonShortcutEntities.First(x => x.Shortcut.Button.Equals(PluginConstants.ObneVikButtonMappings[BrilaDex.Plugins.Pendant.Models.ObneVikButton.Plus]));
            }
        }

        /// <summary>
        /// Uses FirstOrDefault, so it returns null when no axis entity carries the FRO mapping;
        /// HandleSubscribedControlsUpdated returns early on that null.
        /// </summary>
        public BrilaDex.Plugins.Pendant.Models.PendantAxisShortcutEntity FROAxisEntity
        {
            get
            {
                return _pendantAxisShortcutEntities.FirstOrDefault(x => x.Shortcut.Button.Equals(PluginConstants.ObneVikAxisMappings[BrilaDex.Plugins.Pendant.Models.ObneVikAxis.FRO]));
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// When built by AddButtonShortcutEntity or AddAxisShortcutEntity, list position equals the
        /// entity's ID and its index in the profile's shortcut list, which the profile write-back
        /// relies on.
        /// </summary>
        private List<PendantButtonShortcutEntity> _pendantButtonShortcutEntities = new List<PendantButtonShortcutEntity>();
        private List<PendantAxisShortcutEntity> _pendantAxisShortcutEntities = new List<PendantAxisShortcutEntity>();
        private Dictionary<CompositeID, MinMaxPair> defaultFunctionMinMaxValues = new Dictionary<CompositeID, MinMaxPair>();
        /// <summary>
        /// Resolved from the SimpleIoc container when the object is constructed; supplies the
        /// default min and max for a chosen axis function.
        /// </summary>
        private PendantControls controls = SimpleIoc.Default.GetInstance<PendantControls>();

        /// <summary>
        /// Starts at the full double range and is replaced only when an FRO axis function is
        /// applied in UpdateMinMaxValues.
        /// </summary>
        private double _potentiometerMin = Double.MinValue;
        private double _potentiometerMax = Double.MaxValue;

        /// <summary>
        /// Control IDs whose presence in a subscribed update forces the FRO range to be recomputed.
        /// </summary>
        private HashSet<CompositeID> boundIDs = new HashSet<CompositeID>()
        {
            PMID.FRMinID,
            PMID.FRMaxID,
            PMID.RRMinID,
            PMID.RRMaxID,
            PMID.SpLowID,
            PMID.SpHighID
        };


        #endregion

        #region Binding Propeties

        /// <summary>
        /// The setter discards assigned values; the range changes only in UpdateMinMaxValues, which
        /// raises the change notification itself.
        /// </summary>
        public double PotentiometerMin
        {
            get
            {
                return _potentiometerMin;
            }
            set
            {
                // do nothing
            }
        }
        public double PotentiometerMax
        {
            get
            {
                return _potentiometerMax;
            }
            set
            {
                // do nothing
            }
        }
        /// <summary>
        /// Notifies only when a different list reference is assigned; changes to the list's
        /// contents raise no notification.
        /// </summary>
        public List<PendantButtonShortcutEntity> PendantButtonShortcutEntities
        {
            get
            {
                return _pendantButtonShortcutEntities;
            }
            set
            {
                if (_pendantButtonShortcutEntities != value)
                {
                    _pendantButtonShortcutEntities = value;
                    RaisePropertyChanged(() => PendantButtonShortcutEntities);
                }
            }
        }
        public List<PendantAxisShortcutEntity> PendantAxisShortcutEntities
        {
            get
            {
                return _pendantAxisShortcutEntities;
            }
            set
            {
                if (_pendantAxisShortcutEntities != value)
                {
                    _pendantAxisShortcutEntities = value;
                    RaisePropertyChanged(() => PendantAxisShortcutEntities);
                }
            }
        }

        #endregion

        #region Commands

        private ICommand _PendantButtonFunctionChangedCommand;
        /// <summary>
        /// Created once on first access; its parameter is the button entity whose action selection
        /// changed.
        /// </summary>
        public ICommand PendantButtonFunctionChangedCommand
        {
            get
            {
                return _PendantButtonFunctionChangedCommand
                        ?? (_PendantButtonFunctionChangedCommand = new RelayCommand<PendantButtonShortcutEntity>(
                                              PendantButtonFunctionChanged));
            }
        }

        private ICommand _PendantAxisFunctionChangedCommand;
        public ICommand PendantAxisFunctionChangedCommand
        {
            get
            {
                return _PendantAxisFunctionChangedCommand
                        ?? (_PendantAxisFunctionChangedCommand = new RelayCommand<PendantAxisShortcutEntity>(
                                              PendantAxisFunctionChanged));
            }
        }

        private ICommand _PendantControlMouseEnterCommand;
        public ICommand PendantControlMouseEnterCommand
        {
            get
            {
                return _PendantControlMouseEnterCommand
                        ?? (_PendantControlMouseEnterCommand = new RelayCommand<IPendantShortcutEntity>(
                                              PendantControlMouseEnter));
            }
        }

        private ICommand _PendantControlMouseLeaveCommand;
        public ICommand PendantControlMouseLeaveCommand
        {
            get
            {
                return _PendantControlMouseLeaveCommand
                        ?? (_PendantControlMouseLeaveCommand = new RelayCommand<IPendantShortcutEntity>(
                                              PendantControlMouseLeave));
            }
        }

        #endregion

        #region Filters

        /// <summary>
        /// Button entities are offered actions of type Button plus NotDefined; the cast throws
        /// InvalidCastException if the source holds anything other than ControlActionData.
        /// </summary>
        bool ShortcutButtonActionFilter(object itemObject)
        {
            var item = (ControlActionData)itemObject;
            return item.ID.ControlType == PMControlType.Button || item.ID.ControlType == PMControlType.NotDefined;
        }

        /// <summary>
        /// Axis entities are offered NumVal actions plus NotDefined.
        /// </summary>
        bool ShortcutAxisActionFilter(object itemObject)
        {
            var item = (ControlActionData)itemObject;
            return item.ID.ControlType == PMControlType.NumVal || item.ID.ControlType == PMControlType.NotDefined;
        }

        #endregion
        
        /// <summary>
        /// Initializes a new instance of the ObneVikControllerViewModel class.
        /// </summary>
        public ObneVikControllerViewModel()
        {
        }
        
        public void Initialize(object vm)
        {
            mainVM = (PendantMainViewModel)vm;
        }

        /// <summary>
        /// Null profiles and profiles whose DeviceType is not ObneVik are ignored. updatingProfile
        /// brackets both fills so that button selection changes raised during them are not
        /// recorded.
        /// </summary>
        private void UpdateInfoFromProfile(BrilaDex.Plugins.Pendant.Models.ObneVikProfile profile)
        {
            if (profile != null)
            {
                if (profile.DeviceType.Equals(Models.PendantInputType.ObneVik))
                {
                    updatingProfile = true;
                    FillPendantButtonShortcutEntitities(profile);
                    FillPendantAxisShortcutEntities(profile);
                    updatingProfile = false;
                }
            }
        }

        private void UpdateAvailableActions()
        {
            UpdateAvailableActionsInPendantButtonShortcutEntities();
            UpdateAvailableActionsInPendantAxisShortcutEntities();
        }

        /// <summary>
        /// The first call creates one entity per profile shortcut, in list order. Later calls only
        /// update the existing entities, so the entity count stays the count from the first
        /// profile, and shortcuts whose Button matches no entity are skipped.
        /// </summary>
        private void FillPendantButtonShortcutEntitities(BrilaDex.Plugins.Pendant.Models.ObneVikProfile profile)
        {
            lockerButtonShortcuts.EnterWriteLock();

            if (_pendantButtonShortcutEntities.Count == 0)
            {
                var cnt = profile.ButtonShortcuts.Count;
                int i = 0;
                while (i < cnt)
                {
                    AddButtonShortcutEntity(profile.ButtonShortcuts[i], i);
                    i++;
                }
            }
            else
            {
                UpdateButtonShortcutEntities(profile.ButtonShortcuts);
            }

            lockerButtonShortcuts.ExitWriteLock();
        }

        /// <summary>
        /// For each entity, the first new shortcut with an equal Button replaces the entity's
        /// shortcut. For example, the F2 entity matched against [F1, F2] takes index 1. If nothing
        /// matches, the old shortcut stays. The view then moves to the action whose ID equals the
        /// FunctionID; if no action matches, the current selection is left as it was.
        /// </summary>
        private void UpdateButtonShortcutEntities(List<ButtonShortcut> newShortcuts)
        {
            int cnt = _pendantButtonShortcutEntities.Count;
            int newShortcutsCnt = newShortcuts.Count;
            for (int i = 0; i < cnt; i++)
            {
                for (int j = 0; j < newShortcutsCnt; j++)
                {
                    if (_pendantButtonShortcutEntities[i].Shortcut.Button.Equals(newShortcuts[j].Button))
                    {
                        _pendantButtonShortcutEntities[i].Shortcut = newShortcuts[j];
                        break;
                    }
                }
                foreach (var item in _pendantButtonShortcutEntities[i].ActionView.View)
                {
                    if (((ControlActionData)item).ID.Equals(_pendantButtonShortcutEntities[i].Shortcut.FunctionID))
                    {
                        _pendantButtonShortcutEntities[i].ActionView.View.MoveCurrentTo(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each entity gets its own CollectionViewSource over the same AvailableActions, so every
        /// entity has an independent current item. Refresh applies the filter before the view is
        /// read.
        /// </summary>
        private void AddButtonShortcutEntity(BrilaDex.Plugins.Pendant.Models.ButtonShortcut shortcut, int number)
        {
            var entity = new BrilaDex.Plugins.Pendant.Models.PendantButtonShortcutEntity();
            entity.ID = number;
            entity.Shortcut = shortcut;

            var source = new CollectionViewSource { Source = mainVM.AvailableActions };
            var filteredView = new CollectionViewEntity(source, ShortcutButtonActionFilter);
            filteredView.View.Refresh();

            // An unassigned function defaults to the first filtered action, and that action's ID
            // is written into the shortcut. This requires at least one action to pass the filter,
            // since the ID is read from CurrentItem.
            if (entity.Shortcut.FunctionID.ControlType.Equals(PMControlType.NotDefined))
            {
                filteredView.View.MoveCurrentToPosition(0);
                entity.Shortcut.FunctionID = ((ControlActionData)filteredView.View.CurrentItem).ID;
            }
            else
            {
                foreach (var item in filteredView.View)
                {
                    if (((ControlActionData)item).ID.Equals(shortcut.FunctionID))
                    {
                        filteredView.View.MoveCurrentTo(item);
                        break;
                    }
                }
            }
            
            entity.ActionView = filteredView;

            _pendantButtonShortcutEntities.Add(entity);
        }

        /// <summary>
        /// Records a user selection only when the selected action's ID differs from the stored
        /// FunctionID. Repeated notifications for the same selection therefore do not mark the
        /// profile changed again.
        /// </summary>
        private void PendantButtonFunctionChanged(PendantButtonShortcutEntity buttonEntity)
        {
            if (!updatingProfile)
            {
                if ((buttonEntity != null) && (buttonEntity.ActionView.View.CurrentItem != null))
                {
                    var newID = ((ControlActionData)(buttonEntity.ActionView.View.CurrentItem)).ID;
                    if (!buttonEntity.Shortcut.FunctionID.Equals(newID))
                    {
                        buttonEntity.Shortcut.FunctionID = newID;
                        UpdateButtonShortcutInProfile(buttonEntity);

                        mainVM.IsChanged = true;
                    }
                }
            }            
        }

        /// <summary>
        /// Mouse enter and leave only toggle IsHighlighted; null parameters are ignored.
        /// </summary>
        private void PendantControlMouseEnter(IPendantShortcutEntity buttonEntity)
        {
            if (buttonEntity != null)
            {
                buttonEntity.IsHighlighted = true;
            }
        }
        private void PendantControlMouseLeave(IPendantShortcutEntity buttonEntity)
        {
            if (buttonEntity != null)
            {
                buttonEntity.IsHighlighted = false;
            }
        }

        /// <summary>
        /// Writes back by the entity's ID. The bounds check skips IDs past the end of the profile's
        /// list, for example ID 5 when the profile holds 3 shortcuts.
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
        /// Re-syncs each entity's current item with its stored FunctionID after the available
        /// actions have changed; entities with no matching action keep their previous selection.
        /// </summary>
        private void UpdateAvailableActionsInPendantButtonShortcutEntities()
        {
            lockerButtonShortcuts.EnterWriteLock();
            foreach (var item in PendantButtonShortcutEntities)
            {
                foreach (var actionData in item.ActionView.View)
                {
                    if (((ControlActionData)actionData).ID.Equals(item.Shortcut.FunctionID))
                    {
                        item.ActionView.View.MoveCurrentTo(actionData);
                        break;
                    }
                }
            }
            lockerButtonShortcuts.ExitWriteLock();
        }

        /// <summary>
        /// Same build-once-then-update pattern as the button fill, under the axis lock.
        /// </summary>
        private void FillPendantAxisShortcutEntities(BrilaDex.Plugins.Pendant.Models.ObneVikProfile profile)
        {
            lockerAxisShortcuts.EnterWriteLock();

            if (_pendantAxisShortcutEntities.Count == 0)
            {
                var cnt = profile.AxisShortcuts.Count;
                int i = 0;
                while (i < cnt)
                {
                    AddAxisShortcutEntity(profile.AxisShortcuts[i], i);
                    i++;
                }
            }
            else
            {
                UpdateAxisShortcutEntities(profile.AxisShortcuts);
            }

            lockerAxisShortcuts.ExitWriteLock();
        }

        /// <summary>
        /// Matches by Button exactly like UpdateButtonShortcutEntities, then reselects the action
        /// matching the updated FunctionID.
        /// </summary>
        private void UpdateAxisShortcutEntities(List<AxisShortcutMinMax> newShortcuts)
        {
            int cnt = _pendantAxisShortcutEntities.Count;
            int newShortcutsCnt = newShortcuts.Count;
            for (int i = 0; i < cnt; i++)
            {
                for (int j = 0; j < newShortcutsCnt; j++)
                {
                    if (_pendantAxisShortcutEntities[i].Shortcut.Button.Equals(newShortcuts[j].Button))
                    {
                        _pendantAxisShortcutEntities[i].Shortcut = newShortcuts[j];
                        break;
                    }
                }

                foreach (var item in _pendantAxisShortcutEntities[i].ActionView.View)
                {
                    if (((ControlActionData)item).ID.Equals(_pendantAxisShortcutEntities[i].Shortcut.FunctionID))
                    {
                        _pendantAxisShortcutEntities[i].ActionView.View.MoveCurrentTo(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// ActionView is assigned before Refresh here, but the view is the same object, so the
        /// result matches the button version, including the first-action default for NotDefined.
        /// </summary>
        private void AddAxisShortcutEntity(AxisShortcutMinMax shortcut, int number)
        {
            var entity = new BrilaDex.Plugins.Pendant.Models.PendantAxisShortcutEntity();
            entity.ID = number;
            entity.Shortcut = shortcut;

            var source = new CollectionViewSource { Source = mainVM.AvailableActions };
            var filteredView = new CollectionViewEntity(source, ShortcutAxisActionFilter);
            entity.ActionView = filteredView;
            entity.ActionView.View.Refresh();

            if (entity.Shortcut.FunctionID.ControlType.Equals(PMControlType.NotDefined))
            {
                filteredView.View.MoveCurrentToPosition(0);
                entity.Shortcut.FunctionID = ((ControlActionData)filteredView.View.CurrentItem).ID;
            }
            else
            {
                foreach (ControlActionData item in entity.ActionView.View)
                {
                    if (item.ID.Equals(shortcut.FunctionID))
                    {
                        entity.ActionView.View.MoveCurrentTo(item);
                        break;
                    }
                }
            }

            _pendantAxisShortcutEntities.Add(entity);
        }

        /// <summary>
        /// A user selection always takes the non-forced path, so the FRO shortcut's stored min and
        /// max are reset to the new function's defaults.
        /// </summary>
        private void PendantAxisFunctionChanged(PendantAxisShortcutEntity axisEntity)
        {
            UpdateMinMaxValues(axisEntity, false);
        }

        /// <summary>
        /// Runs when the selection differs from FunctionID, or always when forceUpdate is set. Only
        /// the FRO axis touches the range. The non-forced path copies the default min and max into
        /// the shortcut, while the forced path keeps the shortcut's stored values and refreshes
        /// only PotentiometerMin and PotentiometerMax. Both paths then ask the main view model to
        /// update its min and max values, write the shortcut into the profile and set IsChanged.
        /// </summary>
        private void UpdateMinMaxValues(PendantAxisShortcutEntity axisEntity, bool forceUpdate = false)
        {
            if ((axisEntity != null) && (axisEntity.ActionView.View.CurrentItem != null))
            {
                var newID = ((ControlActionData)(axisEntity.ActionView.View.CurrentItem)).ID;
                if (forceUpdate || !axisEntity.Shortcut.FunctionID.Equals(newID))
                {
                    axisEntity.Shortcut.FunctionID = newID;
                    if (axisEntity.Shortcut.Button.Equals(PluginConstants.ObneVikAxisMappings[BrilaDex.Plugins.Pendant.Models.ObneVikAxis.FRO]))
                    {
                        var minMaxPair = controls.GetDefaultFunctionMinMaxValues(newID);
                        if (!forceUpdate)
                        {
                            axisEntity.Shortcut.MinValue = minMaxPair.MinValue;
                            axisEntity.Shortcut.MaxValue = minMaxPair.MaxValue;
                        }
                        _potentiometerMin = minMaxPair.MinValue;
                        _potentiometerMax = minMaxPair.MaxValue;
                        RaisePropertyChanged(() => PotentiometerMin);
                        RaisePropertyChanged(() => PotentiometerMax);
                    }

                    mainVM.UpdateMinMaxValues();
                    UpdateAxisShortcutInProfile(axisEntity);
                    mainVM.IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Same bounds-checked, ID-indexed write-back as the button version.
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

        private void UpdateAvailableActionsInPendantAxisShortcutEntities()
        {
            lockerAxisShortcuts.EnterWriteLock();
            foreach (var item in PendantAxisShortcutEntities)
            {
                foreach (ControlActionData actionData in item.ActionView.View)
                {
                    if (actionData.ID.Equals(item.Shortcut.FunctionID))
                    {
                        item.ActionView.View.MoveCurrentTo(actionData);
                        break;
                    }
                }
            }
            lockerAxisShortcuts.ExitWriteLock();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the selected profile is not an ObneVikProfile; a
        /// null selection passes through and is ignored by UpdateInfoFromProfile.
        /// </summary>
        public void HandleCurrentProfileChanged()
        {
            currentProfile = (BrilaDex.Plugins.Pendant.Models.ObneVikProfile)mainVM.SelectedProfile;
            UpdateInfoFromProfile(currentProfile);
        }

        public void HandleAvailableControlsUpdated()
        {
            UpdateAvailableActions();
        }

        /// <summary>
        /// The used flag limits each package to a single forced refresh. For example, a package
        /// carrying both FRMinID and FRMaxID recomputes the range once, and the rest of the loop
        /// has no effect.
        /// </summary>
        public void HandleSubscribedControlsUpdated(ControlStatePackage updatedControls)
        {
            if (FROAxisEntity == null)
            {
                return;
            }

            if (updatedControls == null)
            {
                return;
            }

            bool used = false;
            foreach (ControlState item in updatedControls.ControlsData)
            {
                if (!used && boundIDs.Contains(item.ID))
                {
                    UpdateMinMaxValues(FROAxisEntity, true);
                    used = true;
                }
            }
        }        
    }
}
