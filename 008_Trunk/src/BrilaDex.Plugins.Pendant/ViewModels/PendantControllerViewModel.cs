/*
 * Edits the gamepad (XInput) part of the selected pendant profile: four modifier slots, a list of
 * button shortcuts and a list of axis shortcuts. Initialize stores the main view model and builds
 * the modifier slots, and HandleCurrentProfileChanged later loads a profile into the slots and
 * rebuilds one shortcut entity per profile shortcut. Every dropdown is its own filtered
 * CollectionView over a shared item list, and modifiersDefined is the shared state those filters
 * read to keep modifier buttons and main buttons apart. CurrentChanged handlers are attached only
 * to the selected shortcut row's views, so a dropdown edit writes back to that row's profile entry
 * and sets mainVM.IsChanged.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.Plugins.Pendant.Core;
using BrilaDex.Plugins.Pendant.Models;
using System;
using System.Windows.Data;
using BrilaDex.Plugins.Pendant.Constants;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using BrilaDex.GUI.Shared.Helpers;
using System.Threading;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BrilaDex.Plugins.Pendant.ViewModels
{
	/// <summary>
	/// The profile shortcut lists and the entity collections are kept index-aligned: entities are
	/// built in profile order and added or removed at the same index, so entity i always edits
	/// profile shortcut i.
	/// </summary>
	public class XInputControllerViewModel : ViewModelBase, BrilaDex.Plugins.Pendant.Abstract.IPendantControllerViewModel
	{
		/// <summary>
		/// Set only by Initialize; every edit handler sets IsChanged on it, so Initialize must run
		/// before any user interaction.
		/// </summary>
		private PendantMainViewModel mainVM;

		/// <summary>
		/// Has no change notification; it stays null until a profile is selected, and the fill and
		/// add paths read its shortcut lists without a null check, so they need a loaded profile.
		/// </summary>
		private XInputProfile _currentProfile;
		public XInputProfile CurrentProfile
		{
			get { return _currentProfile; }
			set { _currentProfile = value; }
		}

		/// <summary>
		/// Every CollectionViewSource built in this class wraps one of these two lists, so each
		/// dropdown filters the same items with its own filter and current position.
		/// </summary>
		public List<ButtonItem> ButtonItems { get { return PluginConstants.ButtonsX360; } }
		public List<ButtonItem> AxesItems { get { return PluginConstants.AxesX360; } }

		/// <summary>
		/// Holds exactly four entries after FillModifiers, in slot order; the slot filters read
		/// them by fixed index 0 to 3.
		/// </summary>
		private readonly ObservableCollection<ModifierEntity> _modifierEntities = new ObservableCollection<ModifierEntity>();
		public ObservableCollection<ModifierEntity> ModifierEntities { get { return _modifierEntities; } }

		/// <summary>
		/// The change handlers call ManualUpdate on this collection after each edit to a row.
		/// </summary>
		private readonly RangeEnabledObservableCollection<XInputButtonShortcutEntity> _buttonShortcutEntities = new RangeEnabledObservableCollection<XInputButtonShortcutEntity>();
		public RangeEnabledObservableCollection<XInputButtonShortcutEntity> ButtonShortcutEntities { get { return _buttonShortcutEntities; } }

		private readonly RangeEnabledObservableCollection<XInputAxisShortcutEntity> _axisShortcutEntities = new RangeEnabledObservableCollection<XInputAxisShortcutEntity>();

		public RangeEnabledObservableCollection<XInputAxisShortcutEntity> AxisShortcutEntities { get { return _axisShortcutEntities; } }

		private readonly Dictionary<PendantControl, string[]> properties = new Dictionary<PendantControl, string[]>();

		/// <summary>
		/// Resolved from the default SimpleIoc container when the view model is constructed, so
		/// both types must already be registered there.
		/// </summary>
		private readonly PendantCore core = SimpleIoc.Default.GetInstance<PendantCore>();
		private readonly PendantControls controls = SimpleIoc.Default.GetInstance<PendantControls>();
		/// <summary>
		/// Always contains PendantControl.None plus the button of each modifier slot; for example,
		/// slots LB, RB, None, None give {None, LB, RB}. Buttons in this set show only in modifier
		/// dropdowns, and all other buttons show only as main buttons.
		/// </summary>
		private readonly HashSet<PendantControl> modifiersDefined = new HashSet<PendantControl>();
		private readonly HashSet<CompositeID> functionsDefined = new HashSet<CompositeID>();
		/// <summary>
		/// Actions with these IDs are hidden from both the button and the axis action dropdowns by
		/// IsAvailableForCurrentDevice.
		/// </summary>
		private readonly HashSet<CompositeID> notAvailableForGamepad = new HashSet<CompositeID> { PMID.BtnZeroCurrentAxisID, PMID.BtnIncreaseValueID, PMID.BtnDecreaseValueID, PMID.ValueToChangeID, PMID.BtnHalfCurrentAxis };

		/// <summary>
		/// Static, so the locks are shared by every instance. The default lock policy does not
		/// allow recursion, so code inside a write-locked section must not re-enter a method that
		/// takes the same lock.
		/// </summary>
		private static readonly ReaderWriterLockSlim lockerButtonShortcuts = new ReaderWriterLockSlim();
		private static readonly ReaderWriterLockSlim lockerAxisShortcuts = new ReaderWriterLockSlim();

		public XInputControllerViewModel()
		{
		}

		/// <summary>
		/// Expected to run once, before any profile is handled; vm must be a PendantMainViewModel
		/// or the cast throws.
		/// </summary>
		public void Initialize(object vm)
		{
			mainVM = (PendantMainViewModel)vm;
			FillModifiers();
		}

		/// <summary>
		/// Re-selects each row's stored FunctionID in its action view after the main view model's
		/// action list changes.
		/// </summary>
		private void UpdateAvailableActions()
		{
			UpdateAvailableActionsInButtonShortcutEntities();
			UpdateAvailableActionsInAxisShortcutEntities();
		}

		/// <summary>
		/// Each slot gets its own view over ButtonItems with its own filter. ModifierChanged is not
		/// attached here; it is first attached when a profile's modifiers are loaded.
		/// </summary>
		private void FillModifiers()
		{
			_modifierEntities.Add(new ModifierEntity(ModifierButtons.FIRST_BUTTON, new CollectionViewSource { Source = ButtonItems }, ModifierOneFilter));
			_modifierEntities.Add(new ModifierEntity(ModifierButtons.SECOND_BUTTON, new CollectionViewSource { Source = ButtonItems }, ModifierTwoFilter));
			_modifierEntities.Add(new ModifierEntity(ModifierButtons.THIRD_BUTTON, new CollectionViewSource { Source = ButtonItems }, ModifierThreeFilter));
			_modifierEntities.Add(new ModifierEntity(ModifierButtons.FOURTH_BUTTON, new CollectionViewSource { Source = ButtonItems }, ModifierFourFilter));

			InitializeCurrentModifiers();
			UpdateCurrentModifiers();
		}

		/// <summary>
		/// Runs when a modifier slot's selection changes. The handler is detached from every slot
		/// first, so that the writes and the Refresh calls below, which can move current items, do
		/// not re-enter it.
		/// </summary>
		private void ModifierChanged(object sender, EventArgs e)
		{
			foreach (ModifierEntity modifierEntity in _modifierEntities)
			{
				modifierEntity.View.CurrentChanged -= ModifierChanged;
			}

			foreach (ModifierEntity modifierEntity in _modifierEntities)
			{
				// Copies the slot's current button and image into its mapping, and mirrors the
				// button into the profile only when the active profile is an XInput one.
				ButtonItem buttonItem = (ButtonItem)modifierEntity.View.CurrentItem;
				modifierEntity.Mapping.Button = buttonItem.PendantButton;
				modifierEntity.Image = buttonItem.Image;

				//If called in the context of current activated profile change
				if (CurrentProfile != null)
				{
					if (CurrentProfile.DeviceType.Equals(PendantInputType.XInput))
					{
						foreach (ModifierMapping currentModifierMapping in CurrentProfile.Modifiers)
						{
							// Profile mappings are matched by modifier flag; only the first match
							// is updated.
							if (currentModifierMapping.Modifier.Equals(modifierEntity.Mapping.Modifier))
							{
								currentModifierMapping.Button = modifierEntity.Mapping.Button;
								break;
							}
						}
					}
				}
			}

			// modifiersDefined must be rebuilt before the shortcut update and the Refresh calls,
			// because every filter they run reads it.
			InitializeCurrentModifiers();
			UpdateCurrentModifiers();
			int numModifiersUsed = modifiersDefined.Count;
			UpdateExistingShortcuts();

			foreach (ModifierEntity modiferEntity in _modifierEntities)
			{
				modiferEntity.View.Refresh();
				modiferEntity.View.CurrentChanged += ModifierChanged;
			}
			mainVM.IsChanged = true;
		}

		/// <summary>
		/// None is always kept in the set, so the None entry passes ShortcutModifierFilter and
		/// every modifier dropdown can be cleared.
		/// </summary>
		private void InitializeCurrentModifiers()
		{
			modifiersDefined.Clear();
			modifiersDefined.Add(PendantControl.None);
		}

		/// <summary>
		/// Adds each slot's current button to modifiersDefined; the HashSet keeps a button once
		/// even if two slots hold it.
		/// </summary>
		private void UpdateCurrentModifiers()
		{
			foreach (ModifierEntity entity in ModifierEntities)
			{
				if (!modifiersDefined.Contains(entity.Mapping.Button))
				{
					modifiersDefined.Add(entity.Mapping.Button);
				}
			}
		}

		/// <summary>
		/// Loads slot selections from the profile with ModifierChanged detached, so these moves are
		/// not treated as user edits. While matching, modifiersDefined holds only None.
		/// </summary>
		private void UpdateModifiersFromProfile()
		{
			foreach (ModifierEntity modifierEntity in ModifierEntities)
			{
				modifierEntity.View.CurrentChanged -= ModifierChanged;
			}

			InitializeCurrentModifiers();

			// If the profile has some mappings, only the slots named by a mapping are reset; the
			// other slots keep their previous selection.
			if (CurrentProfile.Modifiers.Count > 0)
			{
				//Reset only the ones having a mapping
				foreach (ModifierMapping modifierMapping in CurrentProfile.Modifiers)
				{
					foreach (ModifierEntity modifierEntity in ModifierEntities)
					{
						if (modifierMapping.Modifier.Equals(modifierEntity.Mapping.Modifier))
						{
							bool found = false;
							// The search walks the view's currently filtered items, so a button
							// hidden by the filter counts as not found.
							foreach (ButtonItem button in modifierEntity.View)
							{
								if (button.PendantButton.Equals(modifierMapping.Button))
								{
									modifierEntity.View.MoveCurrentTo(button);
									modifierEntity.Mapping.Button = modifierMapping.Button;
									modifierEntity.Image = ((ButtonItem)modifierEntity.View.CurrentItem).Image;
									found = true;
									break;
								}
							}
							if (!found)
							{
								// In the not-found case the slot is set to None and shows the
								// first item's image.
								modifierEntity.View.MoveCurrentToFirst();
								modifierEntity.Mapping.Button = PendantControl.None;
								modifierEntity.Image = ((ButtonItem)modifierEntity.View.CurrentItem).Image;
							}
						}
					}
				}
			}
			else
			{
				//Reset everything to default: everything to None
				foreach (ModifierEntity modifierEntity in ModifierEntities)
				{
					modifierEntity.View.MoveCurrentToFirst();
					modifierEntity.Mapping.Button = PendantControl.None;
					modifierEntity.Image = ((ButtonItem)modifierEntity.View.CurrentItem).Image;
				}
			}

			// Rebuilt after all selections are placed; the Refresh calls then apply the filters to
			// the new set before the handlers are reattached.
			UpdateCurrentModifiers();

			foreach (ModifierEntity modiferEntity in _modifierEntities)
				modiferEntity.View.Refresh();
			foreach (ModifierEntity modiferEntity in ModifierEntities)
				modiferEntity.View.CurrentChanged += ModifierChanged;
		}

		/// <summary>
		/// Builds the modifier flags for the selected row from its modifier views (index 2 on),
		/// OR-ing in the flag of every slot whose button matches. For example, with slot FIRST=LB
		/// and SECOND=RB, views showing RB and None give SECOND_BUTTON. It needs a selected button
		/// row.
		/// </summary>
		private ModifierButtons CreateModifiersApplied()
		{
			ModifierButtons result = ModifierButtons.None;
			for (int i = 2; i < _selectedButtonShortcutEntity.CollectionViews.Count; i++)
			{
				PendantControl button = ((ButtonItem)_selectedButtonShortcutEntity.CollectionViews[i].View.CurrentItem).PendantButton;
				if (button != PendantControl.None)
				{
					foreach (ModifierEntity modifierEntity in ModifierEntities)
					{
						if (modifierEntity.Mapping.Button.Equals(button))
						{
							result |= modifierEntity.Mapping.Modifier;
						}
					}
				}
			}

			return result;
		}

		private void UpdateExistingShortcuts()
		{
			UpdateButtonEntitiesWithNewModifiers();
			UpdateAxisEntitiesWithNewModifiers();
		}

		private void UpdateShortcutsFromProfile()
		{
			FillButtonShortcutEntities();
			FillAxisShortcutEntities();
		}

		/// <summary>
		/// Does nothing when no profile is selected or the profile is not an XInput one, so the
		/// lists keep their previous content.
		/// </summary>
		private void UpdateInfoFromProfile()
		{
			if (CurrentProfile != null)
			{
				if (CurrentProfile.DeviceType.Equals(PendantInputType.XInput))
				{
					UpdateModifiersFromProfile();
					UpdateShortcutsFromProfile();
				}
			}
		}

		private void TabControlSelectionChanged()
		{
		}

		/// <summary>
		/// Each command is created on first access and cached, so bindings always get the same
		/// instance.
		/// </summary>
		private ICommand _TabControlSelectionChangedCommand;
		public ICommand TabControlSelectionChangedCommand
		{
			get
			{
				return _TabControlSelectionChangedCommand ??
					(_TabControlSelectionChangedCommand = new RelayCommand(() => this.TabControlSelectionChanged()));
			}
		}

		/// <summary>
		/// The DataGrid passed as parameter selects the list by its Name, see ShortcutAdd.
		/// </summary>
		private ICommand _ShortcutAddCommand;
		public ICommand ShortcutAddCommand
		{
			get
			{
				return _ShortcutAddCommand ??
					(_ShortcutAddCommand = new RelayCommand<DataGrid>((source) => this.ShortcutAdd(source)));
			}
		}

		private ICommand _ShortcutRemoveCommand;
		public ICommand ShortcutRemoveCommand
		{
			get
			{
				return _ShortcutRemoveCommand ??
					(_ShortcutRemoveCommand = new RelayCommand<DataGrid>((source) => this.ShortcutRemove(source)));
			}
		}

		/// <summary>
		/// Slot one lists None, its own current button, and every button not already used by a
		/// modifier slot, so a button taken by another slot disappears from this list. For example,
		/// if slot two holds LB, then LB is hidden here unless it is also this slot's current item.
		/// </summary>
		private bool ModifierOneFilter(object itemObject)
		{
			ButtonItem itemValue = (ButtonItem)itemObject;
			if (itemValue.PendantButton == PendantControl.None || itemValue.Equals((ButtonItem)_modifierEntities[0].View.CurrentItem) || !modifiersDefined.Contains(itemValue.PendantButton))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Same rule as ModifierOneFilter, applied to slot two (index 1).
		/// </summary>
		private bool ModifierTwoFilter(object itemObject)
		{
			ButtonItem itemValue = (ButtonItem)itemObject;
			if (itemValue.PendantButton == PendantControl.None || itemValue.Equals((ButtonItem)_modifierEntities[1].View.CurrentItem) || !modifiersDefined.Contains(itemValue.PendantButton))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Same rule, applied to slot three (index 2).
		/// </summary>
		private bool ModifierThreeFilter(object itemObject)
		{
			ButtonItem itemValue = (ButtonItem)itemObject;
			if (itemValue.PendantButton == PendantControl.None || itemValue.Equals((ButtonItem)_modifierEntities[2].View.CurrentItem) || !modifiersDefined.Contains(itemValue.PendantButton))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Same rule, applied to slot four (index 3).
		/// </summary>
		private bool ModifierFourFilter(object itemObject)
		{
			ButtonItem itemValue = (ButtonItem)itemObject;
			if (itemValue.PendantButton == PendantControl.None || itemValue.Equals((ButtonItem)_modifierEntities[3].View.CurrentItem) || !modifiersDefined.Contains(itemValue.PendantButton))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Modifier dropdowns of a shortcut row list only None and buttons currently assigned to a
		/// modifier slot.
		/// </summary>
		private bool ShortcutModifierFilter(object itemObject)
		{
			ButtonItem itemValue = (ButtonItem)itemObject;
			if (modifiersDefined.Contains(itemValue.PendantButton))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Main-button dropdowns list None and every button not used as a modifier.
		/// </summary>
		private bool ShortcutButtonFilter(object itemObject)
		{
			ButtonItem itemValue = (ButtonItem)itemObject;
			if (itemValue.PendantButton == PendantControl.None || !modifiersDefined.Contains(itemValue.PendantButton))
				return true;
			else
				return false;
		}

		private bool ShortcutAxisFilter(object itemObject)
		{
			return true;
		}

		/// <summary>
		/// Accepts actions whose ID control type is Button or has raw value 0, minus the IDs in
		/// notAvailableForGamepad.
		/// </summary>
		private bool ShortcutButtonActionFilter(object itemObject)
		{
			ControlActionData itemValue = (ControlActionData)itemObject;
			if ((itemValue.ID.ControlType == PMControlType.Button || (byte)itemValue.ID.ControlType == 0) && IsAvailableForCurrentDevice(itemValue))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Same as the button action filter, but for NumVal control types.
		/// </summary>
		private bool ShortcutAxisActionFilter(object itemObject)
		{
			ControlActionData itemValue = (ControlActionData)itemObject;
			if ((itemValue.ID.ControlType == PMControlType.NumVal ||
				(byte)itemValue.ID.ControlType == 0) && IsAvailableForCurrentDevice(itemValue))
				return true;
			else
				return false;
		}

		private bool IsAvailableForCurrentDevice(ControlActionData item)
		{
			if (notAvailableForGamepad.Contains(item.ID))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The Name test for "Button" (case-insensitive) runs first, so a name holding both words
		/// goes to the button list. A name holding neither adds nothing, but IsChanged is still
		/// set.
		/// </summary>
		private void ShortcutAdd(DataGrid source)
		{
			if (source.Name.IndexOf("Button", StringComparison.OrdinalIgnoreCase) > -1)
			{
				AddButtonShortcutEntity(source);
			}
			else if (source.Name.IndexOf("Axis", StringComparison.OrdinalIgnoreCase) > -1)
			{
				AddAxisShortcutEntity(source);
			}
			mainVM.IsChanged = true;
		}

		/// <summary>
		/// Removes the currently selected row of the matching list; Name dispatch works as in
		/// ShortcutAdd.
		/// </summary>
		private void ShortcutRemove(DataGrid source)
		{
			if (source.Name.IndexOf("Button", StringComparison.OrdinalIgnoreCase) > -1)
			{
				RemoveButtonShortcutEntity(SelectedButtonShortcutEntity, source);
			}
			else if (source.Name.IndexOf("Axis", StringComparison.OrdinalIgnoreCase) > -1)
			{
				RemoveAxisShortcutEntity(SelectedAxisShortcutEntity, source);
			}
			mainVM.IsChanged = true;
		}

		/// <summary>
		/// When the stored FunctionID is not among the filtered actions, the view keeps its current
		/// item.
		/// </summary>
		private void UpdateAvailableActionsInButtonShortcutEntities()
		{
			lockerButtonShortcuts.EnterWriteLock();
			foreach (XInputButtonShortcutEntity buttonShortcutEntity in ButtonShortcutEntities)
			{
				foreach (ControlActionData actionDefinition in buttonShortcutEntity.CollectionViews[0].View)
				{
					if (actionDefinition.ID.Equals(buttonShortcutEntity.Shortcut.FunctionID))
					{
						buttonShortcutEntity.CollectionViews[0].View.MoveCurrentTo(actionDefinition);
						break;
					}
				}
			}
			lockerButtonShortcuts.ExitWriteLock();
		}

		/// <summary>
		/// Refreshes every view of every row so the filters apply the new modifiersDefined, then
		/// clears main buttons that became modifiers and re-places modifier selections.
		/// </summary>
		private void UpdateButtonEntitiesWithNewModifiers()
		{
			lockerButtonShortcuts.EnterWriteLock();
			foreach (XInputButtonShortcutEntity buttonShortcutEntity in _buttonShortcutEntities)
			{
				foreach (CollectionViewEntity collectionViewEntity in buttonShortcutEntity.CollectionViews)
				{
					collectionViewEntity.View.Refresh();
				}

				UpdateButtonShortcutEntityWithNewModifiers(buttonShortcutEntity, ModifierEntities);
			}
			lockerButtonShortcuts.ExitWriteLock();
		}

		/// <summary>
		/// Rebuilds all button rows from the profile. Handlers are detached from the old rows
		/// before they are cleared, and each new row's ID is its list index.
		/// </summary>
		private void FillButtonShortcutEntities()
		{
			lockerButtonShortcuts.EnterWriteLock();
			//Need to reset each CollectionView event Handler
			foreach (XInputButtonShortcutEntity buttonShortcutEntity in _buttonShortcutEntities)
			{
				//CollectionViews from index 2 on are modifiers
				buttonShortcutEntity.CollectionViews[0].View.CurrentChanged -= ButtonShortcutFunctionChanged;
				buttonShortcutEntity.CollectionViews[1].View.CurrentChanged -= ButtonShortcutMainButtonChanged;
				for (int i = 2; i < buttonShortcutEntity.CollectionViews.Count; i++)
				{
					buttonShortcutEntity.CollectionViews[i].View.CurrentChanged -= ButtonShortcutModifierChanged;
				}
			}
			_buttonShortcutEntities.Clear();
			int shortcutsCount = CurrentProfile.ButtonShortcuts.Count;
			for (int index = 0; index < shortcutsCount; index++)
			{
				AddNewButtonShortcutEntity(CurrentProfile.ButtonShortcuts[index], index);
			}
			lockerButtonShortcuts.ExitWriteLock();
		}

		/// <summary>
		/// Builds a row whose CollectionViews are [0] action, [1] main button and [2..5] four
		/// modifier views. The other methods address these positions by index.
		/// </summary>
		private void AddNewButtonShortcutEntity(ButtonShortcut shortcut, int number)
		{
			XInputButtonShortcutEntity buttonEntity = new XInputButtonShortcutEntity();
			buttonEntity.ID = number;
			buttonEntity.Shortcut = shortcut;

			//Function
			CollectionViewEntity functionView = new CollectionViewEntity(new CollectionViewSource { Source = mainVM.AvailableActions }, ShortcutButtonActionFilter);
			functionView.View.Refresh();

			// An undefined function defaults to the first visible action, and that ID is written
			// back into the profile's shortcut object, so at least one action must pass the filter
			// here.
			if (buttonEntity.Shortcut.FunctionID.ControlType.Equals(PMControlType.NotDefined))
			{
				functionView.View.MoveCurrentToPosition(0);
				buttonEntity.Shortcut.FunctionID = ((ControlActionData)functionView.View.CurrentItem).ID;
			}
			else
			{
				foreach (ControlActionData function in functionView.View)
				{
					if (function.ID.Equals(shortcut.FunctionID))
					{
						functionView.View.MoveCurrentTo(function);
						break;
					}
				}
			}
			buttonEntity.CollectionViews.Add(functionView);

			//Main button
			CollectionViewEntity buttonView = new CollectionViewEntity(new CollectionViewSource { Source = ButtonItems }, ShortcutButtonFilter);
			buttonView.View.Refresh();
			foreach (ButtonItem button in buttonView.View)
			{
				if (button.PendantButton.Equals(shortcut.Button))
				{
					buttonView.View.MoveCurrentTo(button);
					break;
				}
			}
			buttonEntity.CollectionViews.Add(buttonView);

			//Modifiers
			for (int i = 0; i < 4; i++)
			{
				CollectionViewEntity view = new CollectionViewEntity(new CollectionViewSource { Source = ButtonItems }, ShortcutModifierFilter);
				view.View.Refresh();
				buttonEntity.CollectionViews.Add(view);
			}
			// Fills the four modifier views from the shortcut's ModifiersApplied flags.
			UpdateModifiersInButtonShortcutEntity(buttonEntity, ModifierEntities);

			_buttonShortcutEntities.Add(buttonEntity);
		}

		/// <summary>
		/// Removes the same index from the profile and from the row list to keep them aligned, then
		/// selects the previous row, or the first one. For example, removing index 3 of 5 selects
		/// index 2, and removing index 0 selects the new index 0. Row IDs are not renumbered.
		/// </summary>
		private void RemoveButtonShortcutEntity(XInputButtonShortcutEntity entityToRemove, DataGrid source)
		{
			if (entityToRemove == null)
			{
				return;
			}
			int index = ButtonShortcutEntities.IndexOf(entityToRemove);
			if (CurrentProfile != null)
			{
				if (index > -1)
				{
					CurrentProfile.ButtonShortcuts.RemoveAt(index);
					ButtonShortcutEntities.RemoveAt(index);
					if (ButtonShortcutEntities.Count > 0)
					{
						index--;
						if (index < 0)
						{
							index = 0;
						}
						SelectedButtonShortcutEntity = ButtonShortcutEntities[index];
						source.UpdateLayout();
						source.ScrollIntoView(source.SelectedItem);
					}
				}
			}
		}

		private void AddButtonShortcutEntity(DataGrid source)
		{
			ButtonShortcut buttonShortcut = new ButtonShortcut();
			CurrentProfile.ButtonShortcuts.Add(buttonShortcut);
			// The new ID is the largest existing ID plus one, not the count, because removals
			// leave gaps; for example, IDs 0, 1, 3 give 4, and an empty list gives 0.
			int index = ButtonShortcutEntities.Count > 0 ? ButtonShortcutEntities.Max(buttonEntity => buttonEntity.ID) + 1 : 0;
			AddNewButtonShortcutEntity(buttonShortcut, index);
			SelectedButtonShortcutEntity = ButtonShortcutEntities[ButtonShortcutEntities.Count - 1];
			source.UpdateLayout();
			source.ScrollIntoView(source.SelectedItem);
		}

		/// <summary>
		/// The main button is checked first, so a button that just became a modifier is cleared
		/// before the modifier views are re-placed.
		/// </summary>
		private void UpdateButtonShortcutEntityWithNewModifiers(XInputButtonShortcutEntity shortcut, ICollection<ModifierEntity> newModifiers)
		{
			UpdateMainButtonInButtonShortcutEntity(shortcut, newModifiers);
			UpdateModifiersInButtonShortcutEntity(shortcut, newModifiers);
		}

		/// <summary>
		/// If the row's main button is now any slot's modifier button, it clears that button and
		/// all of its modifier flags and moves view 1 to position 0; it stops at the first match.
		/// </summary>
		private void UpdateMainButtonInButtonShortcutEntity(XInputButtonShortcutEntity shortcut, ICollection<ModifierEntity> newModifiers)
		{
			foreach (ModifierEntity modifierEntity in newModifiers)
			{
				if (!modifierEntity.Mapping.Button.Equals(PendantControl.None))
				{
					if (shortcut.Shortcut.Button.Equals(modifierEntity.Mapping.Button))
					{
						shortcut.Shortcut.Button = PendantControl.None;
						shortcut.Shortcut.ModifiersApplied = ModifierButtons.None;
						shortcut.CollectionViews[1].View.MoveCurrentToPosition(0);
						return;
					}
				}
			}
		}
		
		/// <summary>
		/// Resets views 2 to 5 to position 0, then, for each non-zero flag set in the captured
		/// ModifiersApplied value (in the enum's value order), selects that slot's button in the
		/// next free view. startIndex advances only when a slot with the flag exists. For example,
		/// with applied = FIRST|THIRD, FIRST=LB and THIRD=None, view 2 shows LB, view 3 shows None,
		/// and THIRD is removed from the flags.
		/// </summary>
		private void UpdateModifiersInButtonShortcutEntity(XInputButtonShortcutEntity shortcutEntity, ICollection<ModifierEntity> newModifiers)
		{
			int startIndex = 2;
			ModifierButtons applied = shortcutEntity.Shortcut.ModifiersApplied;
			for (int index = startIndex; index < shortcutEntity.CollectionViews.Count; index++)
			{
				shortcutEntity.CollectionViews[index].View.MoveCurrentToPosition(0);
			}
			ModifierButtons[] modifiers = HelperMethods.GetAllValuesOfEnum<ModifierButtons>();
			foreach (ModifierButtons mod in modifiers)
			{
				if (Convert.ToByte(mod) > 0)
				{
					if (applied.HasFlag(mod))
					{
						foreach (ModifierEntity modifierEntity in newModifiers)
						{
							if (modifierEntity.Mapping.Modifier.Equals(mod))
							{
								foreach (ButtonItem button in shortcutEntity.CollectionViews[startIndex].View)
								{
									if (button.PendantButton.Equals(modifierEntity.Mapping.Button))
									{
										shortcutEntity.CollectionViews[startIndex].View.MoveCurrentTo(button);
										if (!button.PendantButton.Equals(PendantControl.None))
										{
											break;
										}
										else
										{
											// A flag whose slot now has no button is dropped from
											// the shortcut. The loop keeps reading the copy in
											// applied, so the iteration is not affected.
											shortcutEntity.Shortcut.ModifiersApplied &= ~modifierEntity.Mapping.Modifier;
											break;
										}
									}
								}
								startIndex++;
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the row's shortcut back to the profile entry at the same index; a row not found,
		/// or an index past the profile list, is ignored.
		/// </summary>
		private void UpdateButtonShortcutInProfile(XInputButtonShortcutEntity shortcutToUpdate)
		{
			if (CurrentProfile != null)
			{
				int index = ButtonShortcutEntities.IndexOf(shortcutToUpdate);
				if (index > -1 && CurrentProfile.ButtonShortcuts.Count > index)
				{
					CurrentProfile.ButtonShortcuts[index] = shortcutToUpdate.Shortcut;
				}
			}
		}

		/// <summary>
		/// Attached only to the selected row's action view, so the selected row owns the sender.
		/// </summary>
		private void ButtonShortcutFunctionChanged(object sender, EventArgs e)
		{
			ICollectionView view = sender as ICollectionView;
			_selectedButtonShortcutEntity.Shortcut.FunctionID = ((ControlActionData)view.CurrentItem).ID;
			UpdateButtonShortcutInProfile(_selectedButtonShortcutEntity);
			ButtonShortcutEntities.ManualUpdate();
			mainVM.IsChanged = true;
		}

		/// <summary>
		/// Attached only to the selected row's main-button view (index 1).
		/// </summary>
		private void ButtonShortcutMainButtonChanged(object sender, EventArgs e)
		{
			ICollectionView view = sender as ICollectionView;
			_selectedButtonShortcutEntity.Shortcut.Button = ((ButtonItem)view.CurrentItem).PendantButton;
			UpdateButtonShortcutInProfile(_selectedButtonShortcutEntity);
			ButtonShortcutEntities.ManualUpdate();
			mainVM.IsChanged = true;
		}

		/// <summary>
		/// Keeps a modifier button from appearing twice in one row: any other modifier view that
		/// shows the same item is moved to position 0, with its handler detached so the move does
		/// not re-enter this method. The flags are then recomputed from all four views.
		/// </summary>
		private void ButtonShortcutModifierChanged(object sender, EventArgs e)
		{
			ICollectionView view = sender as ICollectionView;
			for (int i = 2; i < _selectedButtonShortcutEntity.CollectionViews.Count; i++)
			{
				if (!ReferenceEquals(_selectedButtonShortcutEntity.CollectionViews[i].View, view))
				{
					if (_selectedButtonShortcutEntity.CollectionViews[i].View.CurrentItem.Equals(view.CurrentItem))
					{
						_selectedButtonShortcutEntity.CollectionViews[i].View.CurrentChanged -= ButtonShortcutModifierChanged;
						_selectedButtonShortcutEntity.CollectionViews[i].View.MoveCurrentToPosition(0);
						_selectedButtonShortcutEntity.CollectionViews[i].View.CurrentChanged += ButtonShortcutModifierChanged;
					}
				}
			}
			_selectedButtonShortcutEntity.Shortcut.ModifiersApplied = CreateModifiersApplied();
			UpdateButtonShortcutInProfile(_selectedButtonShortcutEntity);
			ButtonShortcutEntities.ManualUpdate();
			mainVM.IsChanged = true;
		}
		
		/// <summary>
		/// Ignores null and re-selection of the same row. Handlers move from the old row to the new
		/// one, so only the selected row's edits write to the profile.
		/// </summary>
		private XInputButtonShortcutEntity _selectedButtonShortcutEntity;
		public XInputButtonShortcutEntity SelectedButtonShortcutEntity
		{
			get { return _selectedButtonShortcutEntity; }
			set
			{
				if (value != null)
				{
					if (!ReferenceEquals(_selectedButtonShortcutEntity, value))
					{
						if (_selectedButtonShortcutEntity != null)
						{
							//Unsubscribe from previously selected item CollectionView-CurrentChanged event handlers
							_selectedButtonShortcutEntity.CollectionViews[0].View.CurrentChanged -= ButtonShortcutFunctionChanged;
							_selectedButtonShortcutEntity.CollectionViews[1].View.CurrentChanged -= ButtonShortcutMainButtonChanged;
							for (int i = 2; i < _selectedButtonShortcutEntity.CollectionViews.Count; i++)
							{
								_selectedButtonShortcutEntity.CollectionViews[i].View.CurrentChanged -= ButtonShortcutModifierChanged;
							}
						}

						_selectedButtonShortcutEntity = value;

						for (int i = 0; i < _selectedButtonShortcutEntity.CollectionViews.Count; i++)
						{
							//Update Filter
							_selectedButtonShortcutEntity.CollectionViews[i].View.Filter = _selectedButtonShortcutEntity.CollectionViews[i].Filter;

							//Reset the CollectionView-CurrentChanged event handlers
							if (i == 0)
							{
								_selectedButtonShortcutEntity.CollectionViews[i].View.CurrentChanged += ButtonShortcutFunctionChanged;
							}
							else if (i == 1)
							{
								_selectedButtonShortcutEntity.CollectionViews[i].View.CurrentChanged += ButtonShortcutMainButtonChanged;
							}
							else
							{
								_selectedButtonShortcutEntity.CollectionViews[i].View.CurrentChanged += ButtonShortcutModifierChanged;
							}

						}

						RaisePropertyChanged(nameof(SelectedButtonShortcutEntity));
					}
				}
			}
		}

		/// <summary>
		/// Axis version of the action re-sync; it uses ActionView instead of CollectionViews[0].
		/// </summary>
		private void UpdateAvailableActionsInAxisShortcutEntities()
		{
			lockerAxisShortcuts.EnterWriteLock();
			foreach (XInputAxisShortcutEntity axisShortcutEntity in AxisShortcutEntities)
			{
				foreach (ControlActionData actionDefinition in axisShortcutEntity.ActionView.View)
				{
					if (actionDefinition.ID.Equals(axisShortcutEntity.Shortcut.FunctionID))
					{
						axisShortcutEntity.ActionView.View.MoveCurrentTo(actionDefinition);
						break;
					}
				}
			}
			lockerAxisShortcuts.ExitWriteLock();
		}
		/// <summary>
		/// Re-selects each axis row's stored Button in its control view; it runs after an axis
		/// main-button edit.
		/// </summary>
		private void UpdateMainButtonsInAxisShortcutEntities()
		{
			lockerAxisShortcuts.EnterWriteLock();
			foreach (XInputAxisShortcutEntity axisShortcutEntity in AxisShortcutEntities)
			{
				foreach (ButtonItem axisItem in axisShortcutEntity.ControlView.View)
				{
					if (axisItem.PendantButton.Equals(axisShortcutEntity.Shortcut.Button))
					{
						axisShortcutEntity.ControlView.View.MoveCurrentTo(axisItem);
						break;
					}
				}
			}
			lockerAxisShortcuts.ExitWriteLock();
		}

		private void UpdateAxisEntitiesWithNewModifiers()
		{
		}

		/// <summary>
		/// Rebuilds the axis rows from the profile in index order, after detaching handlers from
		/// the old rows.
		/// </summary>
		private void FillAxisShortcutEntities()
		{
			lockerAxisShortcuts.EnterWriteLock();
			//Need to reset each CollectionView event Handler
			foreach (XInputAxisShortcutEntity axisShortcutEntity in _axisShortcutEntities)
			{
				axisShortcutEntity.ActionView.View.CurrentChanged -= AxisShortcutFunctionChanged;
				axisShortcutEntity.ControlView.View.CurrentChanged -= AxisShortcutMainButtonChanged;
			}
			_axisShortcutEntities.Clear();
			int shortcutsCount = CurrentProfile.AxisShortcuts.Count;
			for (int index = 0; index < shortcutsCount; index++)
			{
				AddNewAxisShortcutEntity(CurrentProfile.AxisShortcuts[index], index);
			}
			lockerAxisShortcuts.ExitWriteLock();
		}

		/// <summary>
		/// Builds an axis row with an action view and a control view over AxesItems (its filter
		/// passes all items). An undefined function defaults to the first visible action, as for
		/// button rows.
		/// </summary>
		private void AddNewAxisShortcutEntity(AxisShortcutRates shortcut, int number)
		{
			XInputAxisShortcutEntity axisEntity = new XInputAxisShortcutEntity();
			axisEntity.ID = number;
			axisEntity.Shortcut = shortcut;
			CollectionViewEntity actionView = new CollectionViewEntity(new CollectionViewSource { Source = mainVM.AvailableActions }, ShortcutAxisActionFilter);
			axisEntity.ActionView = actionView;
			axisEntity.ActionView.View.Refresh();
			if (axisEntity.Shortcut.FunctionID.ControlType.Equals(PMControlType.NotDefined))
			{
				actionView.View.MoveCurrentToPosition(0);
				axisEntity.Shortcut.FunctionID = ((ControlActionData)actionView.View.CurrentItem).ID;
			}
			else
			{
				foreach (ControlActionData function in axisEntity.ActionView.View)
				{
					if (function.ID.Equals(shortcut.FunctionID))
					{
						axisEntity.ActionView.View.MoveCurrentTo(function);
						break;
					}
				}
			}
			axisEntity.ControlView = new CollectionViewEntity(new CollectionViewSource { Source = AxesItems }, ShortcutAxisFilter);
			axisEntity.ControlView.View.Refresh();
			foreach (ButtonItem button in axisEntity.ControlView.View)
			{
				if (button.PendantButton.Equals(shortcut.Button))
				{
					axisEntity.ControlView.View.MoveCurrentTo(button);
					break;
				}
			}
			_axisShortcutEntities.Add(axisEntity);
		}

		/// <summary>
		/// Uses the same max-ID-plus-one rule and select-and-scroll steps as
		/// AddButtonShortcutEntity; it needs a loaded profile.
		/// </summary>
		private void AddAxisShortcutEntity(DataGrid source)
		{
			AxisShortcutRates axisRate = new AxisShortcutRates();
			CurrentProfile.AxisShortcuts.Add(axisRate);
			int index = AxisShortcutEntities.Count > 0 ? AxisShortcutEntities.Max(axisEntity => axisEntity.ID) + 1 : 0;
			AddNewAxisShortcutEntity(axisRate, index);
			SelectedAxisShortcutEntity = AxisShortcutEntities[AxisShortcutEntities.Count - 1];
			source.UpdateLayout();
			source.ScrollIntoView(source.SelectedItem);
		}

		/// <summary>
		/// Axis version of RemoveButtonShortcutEntity, with the same index alignment and
		/// reselection rule.
		/// </summary>
		private void RemoveAxisShortcutEntity(XInputAxisShortcutEntity entityToRemove, DataGrid source)
		{
			if (entityToRemove == null)
			{
				return;
			}
			int index = AxisShortcutEntities.IndexOf(entityToRemove);
			if (CurrentProfile != null)
			{
				if (index > -1)
				{
					CurrentProfile.AxisShortcuts.RemoveAt(index);
					AxisShortcutEntities.RemoveAt(index);
					if (AxisShortcutEntities.Count > 0)
					{
						index--;
						if (index < 0)
						{
							index = 0;
						}
						SelectedAxisShortcutEntity = AxisShortcutEntities[index];
						source.UpdateLayout();
						source.ScrollIntoView(source.SelectedItem);
					}
				}
			}
		}

		/// <summary>
		/// Writes the axis row back to the profile entry at the same index; out-of-range indexes
		/// are ignored.
		/// </summary>
		private void UpdateAxisShortcutInProfile(XInputAxisShortcutEntity shortcutToUpdate)
		{
			if (CurrentProfile != null)
			{
				int index = AxisShortcutEntities.IndexOf(shortcutToUpdate);
				if (index > -1 && CurrentProfile.AxisShortcuts.Count > index)
				{
					CurrentProfile.AxisShortcuts[index] = shortcutToUpdate.Shortcut;
				}
			}
		}

		private void AxisShortcutFunctionChanged(object sender, EventArgs e)
		{
			ICollectionView view = sender as ICollectionView;
			_selectedAxisShortcutEntity.Shortcut.FunctionID = ((ControlActionData)view.CurrentItem).ID;
			UpdateAxisShortcutInProfile(_selectedAxisShortcutEntity);
			AxisShortcutEntities.ManualUpdate();
			mainVM.IsChanged = true;
		}

		/// <summary>
		/// After storing the new control, it re-syncs the control views of every axis row through
		/// UpdateMainButtonsInAxisShortcutEntities.
		/// </summary>
		private void AxisShortcutMainButtonChanged(object sender, EventArgs e)
		{
			ICollectionView view = sender as ICollectionView;
			_selectedAxisShortcutEntity.Shortcut.Button = ((ButtonItem)view.CurrentItem).PendantButton;
			UpdateAxisShortcutInProfile(_selectedAxisShortcutEntity);
			UpdateMainButtonsInAxisShortcutEntities();
			AxisShortcutEntities.ManualUpdate();
			mainVM.IsChanged = true;
		}

		/// <summary>
		/// Same selection rules as the button row setter, but the filters are not re-assigned, and
		/// the property notification is raised before the handlers are attached.
		/// </summary>
		private XInputAxisShortcutEntity _selectedAxisShortcutEntity;
		public XInputAxisShortcutEntity SelectedAxisShortcutEntity
		{
			get { return _selectedAxisShortcutEntity; }
			set
			{
				if (value != null)
				{
					if (!ReferenceEquals(_selectedAxisShortcutEntity, value))
					{
						if (_selectedAxisShortcutEntity != null)
						{
							//Unsubscribe from previously selected item CollectionView-CurrentChanged event handlers
							_selectedAxisShortcutEntity.ActionView.View.CurrentChanged -= AxisShortcutFunctionChanged;
							_selectedAxisShortcutEntity.ControlView.View.CurrentChanged -= AxisShortcutMainButtonChanged;
						}

						_selectedAxisShortcutEntity = value;

						RaisePropertyChanged(nameof(SelectedAxisShortcutEntity));

						//Reset the CollectionView-CurrentChanged event handlers
						_selectedAxisShortcutEntity.ActionView.View.CurrentChanged += AxisShortcutFunctionChanged;

						_selectedAxisShortcutEntity.ControlView.View.CurrentChanged += AxisShortcutMainButtonChanged;
					}
				}
			}
		}

		#region Interface implementation
		/// <summary>
		/// A null selection passes the cast and leaves the lists unchanged; a selected profile of
		/// another type makes the cast throw.
		/// </summary>
		public void HandleCurrentProfileChanged()
		{
			CurrentProfile = (XInputProfile)mainVM.SelectedProfile;
			UpdateInfoFromProfile();
		}

		/// <summary>
		/// Forwards to UpdateAvailableActions, which re-syncs the action views of both the button
		/// and axis rows.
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
