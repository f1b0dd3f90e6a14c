/*
 * Keeps the user macro and jog step lists in the client settings working copy, builds the view
 * model's collections and sub-setups, creates filtered pin views, and sets server detection status
 * text. Adding or removing a macro edits UserMacroList, moves the selection, then copies the whole
 * list into ClientSettingsLocalCopy and marks it changed. InitializeFields creates the pin lists
 * that InitializePinCollections later fills. InitializePinCollections builds its views on the
 * first call and only refreshes them on later calls.
 */
namespace BrilaDex.GUI.ViewModels
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Data;

	using Abstract;

	using Constants;


	using GalaSoft.MvvmLight;
	using GalaSoft.MvvmLight.CommandWpf;
	using GalaSoft.MvvmLight.Ioc;
	using GalaSoft.MvvmLight.Messaging;

	using Helpers;

	using CommonServiceLocator;

	using Models;


	using Shared;
	using Shared.Helpers;
	using Shared.Models;

	using CollectionViewEntity = Shared.Models.CollectionViewEntity;

	public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
	{
		/// <summary>
		/// The new Id is one more than the largest existing Id, or 0 for an empty list, so Ids stay
		/// unique after removals. For example, Ids {0, 3} give Id 4 and default name number 5. The
		/// macro is inserted at the selected macro's position, which pushes the selected one down.
		/// </summary>
		internal void AddUserMacro()
		{
			int index = -1;
			int newIndex = 0;

			if (this.UserMacroList.Count > 0)
			{
				newIndex = this.UserMacroList.Max(m => m.Id) + 1;

				if (this.SelectedUserMacro != null)
				{
					index = this.UserMacroList.IndexOf(this.SelectedUserMacro);
				}
			}

			// Index is still -1 when the list is empty, nothing is selected, or the selection is
			// not in the list, so the macro is appended.
			if (index < 0)
			{
				index = this.UserMacroList.Count;
			}

			this.UserMacroList.Insert(index, new UserMacro(newIndex, ResourceHelper.GetString(GUI.Resources.ConfigurationResources.DefaultMacroName, newIndex + 1), string.Empty));
			this.SelectedUserMacro = this.UserMacroList[index];

			// Program and command are raised because both depend on the selected macro.
			this.RaisePropertyChanged(() => this.SelectedUserMacroProgram);
			this.RaisePropertyChanged(() => this.SelectedUserMacroCommand);

			this.SaveMacrosLocalData(this.UserMacroList);
		}

		/// <summary>
		/// After removal the previous item is selected, or the item that moved into the freed slot
		/// when the first one was removed. For example, removing index 2 selects the new index 1,
		/// and removing index 0 selects the new index 0.
		/// </summary>
		internal void RemoveUserMacro()
		{
			int index;

			if ((this.UserMacroList != null) && (this.SelectedUserMacro != null))
			{
				index = this.UserMacroList.IndexOf(this.SelectedUserMacro);

				if (index > -1)
				{
					this.UserMacroList.Remove(this.SelectedUserMacro);

					if (this.UserMacroList.Count > 0)
					{
						this.SelectedUserMacro = index > 0 ? this.UserMacroList[index - 1] : this.UserMacroList[index];
					}
					else
					{
						// The backing field is written and the change raised by hand, so bound
						// controls clear their selection.
						this.selectedUserMacro = null;
						this.RaisePropertyChanged(() => this.SelectedUserMacro);
					}
				}

				// This notification and the save also run when the selected macro was not found in
				// the list.
				this.RaisePropertyChanged(() => this.SelectedUserMacroProgram);
				this.RaisePropertyChanged(() => this.SelectedUserMacroCommand);

				this.SaveMacrosLocalData(this.UserMacroList);
			}
		}

		/// <summary>
		/// The stored macro list is replaced as a whole, not merged. Passing false copies the list
		/// without setting IsChanged.
		/// </summary>
		private void SaveMacrosLocalData(IEnumerable<UserMacro> source, bool raiseChanged = true)
		{
			if (raiseChanged)
			{
				IsChanged = true;
			}

			ClientSettingsLocalCopy.Macros.UserMacros.Clear();
			ClientSettingsLocalCopy.Macros.UserMacros.AddRange(source);

			// The list-changed notification is raised on the dispatcher thread.
			UtilityMethods.RunInDispatcherThread(new Action(this.RaiseUserMacroListChanged), null);
		}

		/// <summary>
		/// This replaces the jog steps and also stores the current increment as the last selected
		/// one. Unlike the macro save, it raises no list notification.
		/// </summary>
		private void SaveJogStepsLocalData(IEnumerable<JogStep> source, bool raiseChanged = true)
		{
			if (raiseChanged)
			{
				IsChanged = true;
			}

			ClientSettingsLocalCopy.System.JogSteps.Clear();
			ClientSettingsLocalCopy.System.JogSteps.AddRange(source);

			ClientSettingsLocalCopy.System.LastSelectedJogStep = SelectedJogIncrementValue;
		}

		private void InitializeFields()
		{
			// The drop-down collection is replaced under DropDownLock.
			lock (DropDownLock)
			{
				AvailablePinsForDropDown = new ObservableCollection<SpindleModeName>();
			}

			AvailableMCUPinsCollection = new RangeEnabledObservableCollection<HardwarePin>();
			VisualEffectsPinsCollection = new List<CollectionViewEntity>();
			MotorPinsCollection = new List<List<CollectionViewEntity>>();
			InputOutputPinsCollection = new List<List<CollectionViewEntity>>();

			SrvIpToFind = SettingsLocalCopy.ClientSettings.Network.SrvAddress;
			SrvPortToFind = SettingsLocalCopy.ClientSettings.Network.SrvPort;

			this.InitializeLicense();
			this.InitializeUnits();
			// Only the configuration tab setup is queued on the dispatcher thread; the others run
			// inline in this order.
			UtilityMethods.RunInDispatcherThread(new Action(this.InitializeConfigurationTab), null);
			this.InitializeLogAndTrace();
			this.InitializeServerControl();
			this.InitializeServerCommands();
			this.InitializeMacroCommands();
			this.InitializeJogStepCommands();
			this.InitializeJogSteps();
			this.InitializeReorderCommands();
			this.InitializeServerScan();
			this.ResetUnitsValidity();

			// The flag is set only after every setup step above has been called.
			this.isInitialized = true;
		}

		private void UpdateFromServerSettings()
		{
			if (SettingsLocalCopy.ServerSettings != null)
			{
				this.LoadServerSettings();
			}
		}

		private void UpdateLicenseState()
		{
			LicenseState = ServerSettingsLocalCopy.GetStringValue(CompositeID.LicenseState);
		}

		private void InitializePinCollections()
		{
			// These ten views use the output filter. The refresh branch indexes exactly ten
			// entries, so it relies on the first build.
			if (VisualEffectsPinsCollection.Count == 0)
			{
				for (var i = 0; i < 10; i++)
				{
					var source = new CollectionViewSource { Source = this.HardwarePins };
					var entity = new CollectionViewEntity(source, this.HardwareOutputPinsFilter);
					entity.View.Refresh();
					VisualEffectsPinsCollection.Add(entity);
				}
			}
			else
			{
				for (var i = 0; i < 10; i++)
				{
					VisualEffectsPinsCollection[i].View.Refresh();
				}
			}

			if (MotorPinsCollection.Count == 0)
			{
				for (var i = 0; i < PMConstants.PinsInMotorConfigCount; i++)
				{
					MotorPinsCollection.Add(new List<CollectionViewEntity>());

					// The first three motor pin groups use the output filter and the rest use the
					// input filter.
					if (i < 3)
					{
						this.FillCollectionViewEntities(MotorPinsCollection[i], this.PinsPerMotorCount, this.HardwareOutputPinsFilter);
					}
					else
					{
						this.FillCollectionViewEntities(MotorPinsCollection[i], this.PinsPerMotorCount, this.HardwareInputPinsFilter);
					}
				}
			}
			else
			{
				for (var i = 0; i < PMConstants.PinsInMotorConfigCount; i++)
				{
					foreach (var entity in MotorPinsCollection[i])
					{
						entity.View.Refresh();
					}
				}
			}

			// The device's pin counts size these lists only on the first build; later calls only
			// refresh the existing views.
			var inputPinsCount = ServerSettingsLocalCopy.Device.InputPins.Count;
			var outputPinsCount = ServerSettingsLocalCopy.Device.OutputPins.Count;

			if (InputOutputPinsCollection.Count == 0)
			{
				InputOutputPinsCollection.Add(new List<CollectionViewEntity>());
				// Index 0 holds the input pin views and index 1 the output pin views.
				this.FillCollectionViewEntities(InputOutputPinsCollection[0], inputPinsCount, this.HardwareInputPinsFilter);

				InputOutputPinsCollection.Add(new List<CollectionViewEntity>());
				this.FillCollectionViewEntities(InputOutputPinsCollection[1], outputPinsCount, this.HardwareOutputPinsFilter);
			}
			else
			{
				foreach (var entities in InputOutputPinsCollection)
				{
					foreach (var entity in entities)
					{
						entity.View.Refresh();
					}
				}
			}
		}

		private void RefreshMotorUnits()
		{
			// The existing collection is refilled rather than replaced, so bindings keep the same
			// object.
			this.MotorUnitsCollection.Clear();
			this.MotorUnitsCollection.AddRange(AvailableUnits.MotorUnitsList);
		}

		private void OnServerDetectionStarted()
		{
			this.ServerStatus.IsDetectingServer = true;
		}

		private void OnServerDetectionFinished()
		{
			this.ServerStatus.IsDetectingServer = false;
		}

		/// <summary>
		/// Clears both result texts.
		/// </summary>
		private void ClearServerResults()
		{
			this.ServerCheckResult = string.Empty;
			this.ServerDetectionResult = string.Empty;
		}

		/// <summary>
		/// This method and the two below set the same failure text, built from the target IP and
		/// port.
		/// </summary>
		private void SetServerCheckFailedResult()
		{
			this.ServerCheckResult = ResourceHelper.GetString(GUI.Resources.ConfigurationResources.ServerCheckingFail, this.SrvIpToFind, this.SrvPortToFind);
		}

		private void OnServerCheckFailed()
		{
			this.ServerCheckResult = ResourceHelper.GetString(GUI.Resources.ConfigurationResources.ServerCheckingFail, this.SrvIpToFind, this.SrvPortToFind);
		}

		private void OnServerNotFound()
		{
			this.ServerCheckResult = ResourceHelper.GetString(GUI.Resources.ConfigurationResources.ServerCheckingFail, this.SrvIpToFind, this.SrvPortToFind);
		}
	}
}
