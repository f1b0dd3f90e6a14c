/*
 * Loads, selects, saves and edits oxyfuel cutting presets for the view model. InitializeViewModel
 * prepares the preset library, fills Presets, writes each preset back and restores the last used
 * preset from the client module settings. LoadPresets instead replaces the list with the presets
 * imported from a named file. ChangeParameterByValue steps a value up or down by an increment held
 * in a child view model, and ProvideParametersToTextBoxes copies the current values into those
 * child view models. Failures inside the loading and saving try blocks are logged as critical and
 * not rethrown.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Linq;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.External;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Oxyfuel.Enumerations;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
	public partial class OxyfuelPresetViewModel : ViewModelBase
	{
		/// <summary>
		/// Nacte data do ObservableSortedList.
		/// </summary>
		private void LoadPresets(string fileName)
		{
			List<OxyPreset> data;

			// A null or empty name throws before the try block, so this exception reaches the
			// caller instead of being logged.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentException("Nelze spustit nastaveni z prazdneho presetu.", "fileName");
			}

			try
			{
				PMExceptionHandler.LogException(String.Format("File name - {0}", fileName), 
					PMExceptionHandler.Level.trace, "OxyfuelPresetViewModel");

				data = _presetLibrary.ImportLibrary(fileName);

				// A null import is logged as an error and the method returns, leaving the current
				// list and selection unchanged.
				if (data == null)
				{
					PMExceptionHandler.LogException("File with such name doesnt exist.", 
						PMExceptionHandler.Level.error, "OxyfuelPresetViewModel");
					return;
				}

				PresetsList = new ObservableSortedList<OxyPreset>(data);
				// Selects the first item of Presets, or null if it has none.
				SelectedPreset = Presets.FirstOrDefault();

				// Listeners are notified only after the list and selection are set.
				_presetLibraryImported(this, EventArgs.Empty);

				PMExceptionHandler.LogException(String.Format("Count - {0}", Presets.Count), 
					PMExceptionHandler.Level.trace, "OxyfuelPresetViewModel");
			}
			catch (Exception ex)
			{
				// Any failure, including one thrown by a listener of the import event, is logged
				// here and not rethrown.
				PMExceptionHandler.LogException(ex, PMExceptionHandler.Level.critical,
					"LoadPresets method in OxyfuelPresetViewModel class.");
			}
		}

		/// <summary>
		/// Nacte presety a vybere naposledy pouzity preset.
		/// </summary>
		internal void InitializeViewModel()
		{
			try
			{
				// The library is initialized only when it reports it is not yet initialized, so
				// later calls skip this step.
				if (!_presetLibrary.IsInitialized)
					InitializeDataManager();

				_presetLibrary.LoadPresetFiles();

				bool saved;
				Presets = new ObservableSortedList<OxyPreset>(_presetLibrary.ReadDefinedPresets(out saved));

				PresetNewName = string.Empty;

				// With no presets the method returns early, so no selection is made and
				// _selectedPresetChanged is not raised.
				if (Presets.Count <= 0)
				{
					return;
				}

				// Every preset read from the library is saved back through it before any selection
				// is made.
				foreach (var item in Presets)
				{
					_presetLibrary.SavePreset(item);
				}

				ModuleEntity entity;
				// The entity is looked up by the loaded module; if none is found, SelectedPreset
				// keeps its current value but the change event below still fires.
				if (((ModuleSettings)_pmControlsService.ClientSettings.Modules).Entities.TryGetValue(_visualState.LoadedModule, out entity))
				{
					var lastPresetName = (string) entity.LastUsedProcess;
					var lastPreset = Presets.FirstOrDefault(i => i.Name == lastPresetName);
					// A stored name that matches no preset falls back to the first preset.
					SelectedPreset = lastPreset ?? Presets.FirstOrDefault();
				}

				_selectedPresetChanged(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				PMExceptionHandler.LogException(ex, PMExceptionHandler.Level.critical,
					"InitializeViewModel method in OxyfuelPresetViewModel class.");
			}
		}

		/// <summary>
		/// Shranqi parametry do aktualne vybraneho presetu.
		/// </summary>
		private void SaveParameters(OxyPreset oxyfuelPreset)
		{
			try
			{
				// A null preset is ignored without logging.
				if (oxyfuelPreset == null)
				{
					return;
				}

				// The save result is only written to the trace log; the caller gets no return
				// value.
				var isSaved = _presetLibrary.SavePreset(oxyfuelPreset);

				PMExceptionHandler.LogException($"{oxyfuelPreset.Name} - {isSaved}", 
					PMExceptionHandler.Level.trace, "SaveParameters method in OxyfuelPresetViewModel class.");
			}
			catch (Exception ex)
			{
				PMExceptionHandler.LogException(ex, PMExceptionHandler.Level.critical, "SaveParameters method in OxyfuelPresetViewModel class.");
			}
		}

		/// <summary>
		/// Preda hodnoty parametru do textboxu.
		/// </summary>
		private void ProvideParametersToTextBoxes()
		{
			// Copies fourteen values: ten go to the parameters view model, two to the preheat view
			// model and two to the cutting view model.
			_parametersViewModel.CuttingFeed = CuttingFeed;
			_parametersViewModel.ProbeStartHeight = ProbeStartHeight;
			_parametersViewModel.ProbeFeed = ProbeFeed;
			_parametersViewModel.CuttingHeight = CuttingHeight;
			_parametersViewModel.RapidHeight = RapidHeight;
			_parametersViewModel.ProbeRadius = ProbeRadius;
			_parametersViewModel.NozzleHeight = NozzleHeight;
			_parametersViewModel.RegDelay = RegDelay;
			_parametersViewModel.RegSpeed = RegSpeed;
			_parametersViewModel.PipeDiameter = PipeDiameter;
			_preheatViewModel.PreheatDelay = PreheatDelay;
			_preheatViewModel.PreheatOffDelay = PreheatOffDelay;
			_cuttingViewModel.BurningDelay = BurningDelay;
			_cuttingViewModel.CutOffDelay = CutOffDelay;
		}

		/// <summary>
		/// Obnovi zobrazene vlastnosti a nastavi novy nazev presetu jako platny.
		/// </summary>
		private void RefreshPresetProperties()
		{
			// Raises change notifications for six bound properties before marking the new name as
			// valid.
			RaisePropertyChanged("PLACEHOLDER_PROPERTY_1");
			RaisePropertyChanged("PLACEHOLDER_PROPERTY_2");
			RaisePropertyChanged("PLACEHOLDER_PROPERTY_3");
			RaisePropertyChanged("PLACEHOLDER_PROPERTY_4");
			RaisePropertyChanged("PLACEHOLDER_PROPERTY_5");
			RaisePropertyChanged("PLACEHOLDER_PROPERTY_6");

			NewNameIsValid = true;
		}

		/// <summary>
		/// Zmeni hodnoty v textboxech.
		/// </summary>
		private void ChangeParameterByValue(Enum param, bool isDec)
		{
			// param is matched by its runtime enum type; an enum of any other type falls through
			// both branches and nothing changes.
			if (param is OxyfuelParameterType)
			{
				switch ((OxyfuelParameterType)param)
				{
				case OxyfuelParameterType.CuttingFeed:
					// Each case adds or subtracts the step held by the parameters view model, then
					// clamps at zero. For example, CuttingFeed 5 with a step of 10 and isDec true
					// gives -5, which is then set to 0.
					CuttingFeed += isDec ? -_parametersViewModel.CuttingFeedIncVal : _parametersViewModel.CuttingFeedIncVal;
					CuttingFeed = CuttingFeed >= 0 ? CuttingFeed : 0;
					break;

				case OxyfuelParameterType.ProbeStartHeight:
					ProbeStartHeight += isDec ? -_parametersViewModel.ProbeStartHeightIncVal : _parametersViewModel.ProbeStartHeightIncVal;
					ProbeStartHeight = ProbeStartHeight >= 0 ? ProbeStartHeight : 0;
					break;

				case OxyfuelParameterType.ProbeFeed:
					ProbeFeed += isDec ? -_parametersViewModel.ProbeFeedIncVal : _parametersViewModel.ProbeFeedIncVal;
					ProbeFeed = ProbeFeed >= 0 ? ProbeFeed : 0;
					break;

				case OxyfuelParameterType.CuttingHeight:
					CuttingHeight += isDec ? -_parametersViewModel.CuttingHeightIncVal : _parametersViewModel.CuttingHeightIncVal;
					CuttingHeight = CuttingHeight >= 0 ? CuttingHeight : 0;
					break;

				case OxyfuelParameterType.RapidHeight:
					RapidHeight += isDec ? -_parametersViewModel.RapidHeightIncVal : _parametersViewModel.RapidHeightIncVal;
					RapidHeight = RapidHeight >= 0 ? RapidHeight : 0;
					break;

				case OxyfuelParameterType.ProbeRadius:
					ProbeRadius += isDec ? -_parametersViewModel.ProbeRadiusIncVal : _parametersViewModel.ProbeRadiusIncVal;
					ProbeRadius = ProbeRadius >= 0 ? ProbeRadius : 0;
					break;

				case OxyfuelParameterType.NozzleHeight:
					NozzleHeight += isDec ? -_parametersViewModel.NozzleHeightIncVal : _parametersViewModel.NozzleHeightIncVal;
					break;

				case OxyfuelParameterType.RegDelay:
					RegDelay += isDec ? -_parametersViewModel.RegDelayIncVal : _parametersViewModel.RegDelayIncVal;
					RegDelay = RegDelay >= 0 ? RegDelay : 0;
					break;

				case OxyfuelParameterType.RegSpeed:
					RegSpeed += isDec ? -_parametersViewModel.RegSpeedIncVal : _parametersViewModel.RegSpeedIncVal;
					RegSpeed = RegSpeed >= 0 ? RegSpeed : 0;
					break;
			
				case OxyfuelParameterType.PipeDiameter:
					PipeDiameter += isDec ? -_parametersViewModel.PipeDiameterIncVal : _parametersViewModel.PipeDiameterIncVal;
					PipeDiameter = PipeDiameter >= 0 ? PipeDiameter : 0;
					break;

				// Any is a no-op, while a value that is not a listed member reaches default and
				// throws ArgumentOutOfRangeException.
				case OxyfuelParameterType.Any:
					break;

				default:
					throw new ArgumentOutOfRangeException("param", param, null);
				}
			}
			else if (param is OxyfuelDelayType)
			{
				// Preheat and PreheatOff take their steps from the preheat view model, Burning and
				// CutOff from the cutting view model, and each result is clamped at zero.
				var delayType = (OxyfuelDelayType) param;
				switch (delayType)
				{
					case OxyfuelDelayType.Preheat:
						PreheatDelay += isDec
							? -_preheatViewModel.PreheatDelayIncVal
							: _preheatViewModel.PreheatDelayIncVal;
						PreheatDelay = PreheatDelay >= 0 ? PreheatDelay : 0;
						break;
					case OxyfuelDelayType.PreheatOff:
						PreheatOffDelay += isDec
							? -_preheatViewModel.PreheatOffDelayIncVal
							: _preheatViewModel.PreheatOffDelayIncVal;
						PreheatOffDelay = PreheatOffDelay >= 0 ? PreheatOffDelay : 0;
						break;
					case OxyfuelDelayType.Burning:
						BurningDelay += isDec
							? -_cuttingViewModel.BurningDelayIncVal
							: _cuttingViewModel.BurningDelayIncVal;
						BurningDelay = BurningDelay >= 0 ? BurningDelay : 0;
						break;
					case OxyfuelDelayType.CutOff:
						CutOffDelay += isDec
							? -_cuttingViewModel.CutOffDelayIncVal
							: _cuttingViewModel.CutOffDelayIncVal;
						CutOffDelay = CutOffDelay >= 0 ? CutOffDelay : 0;
						break;
					// Unknown leaves all delays unchanged.
					case OxyfuelDelayType.Unknown:
						break;
					default:
						throw new ArgumentOutOfRangeException("param", param, null);
				}
			}
		}
	}
}
