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

			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentException("Nelze spustit nastaveni z prazdneho presetu.", "fileName");
			}

			try
			{
				PMExceptionHandler.LogException(String.Format("File name - {0}", fileName), 
					PMExceptionHandler.Level.trace, "OxyfuelPresetViewModel");

				data = FCPKCFMACEIGCGKBNAIIEENBBLLIFKKECJPD.ImportLibrary(fileName);

				if (data == null)
				{
					PMExceptionHandler.LogException("File with such name doesnt exist.", 
						PMExceptionHandler.Level.error, "OxyfuelPresetViewModel");
					return;
				}

				PresetsList = new ObservableSortedList<OxyPreset>(data);
				SelectedPreset = LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP.FirstOrDefault();

				EBBIHEDPONCIGHGFENMIMKMDBBILFPLLNNCG(this, EventArgs.Empty);

				PMExceptionHandler.LogException(String.Format("Count - {0}", LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP.Count), 
					PMExceptionHandler.Level.trace, "OxyfuelPresetViewModel");
			}
			catch (Exception ex)
			{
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
				if (!FCPKCFMACEIGCGKBNAIIEENBBLLIFKKECJPD.IsInitialized)
					InitializeDataManager();

				FCPKCFMACEIGCGKBNAIIEENBBLLIFKKECJPD.LoadPresetFiles();

				bool saved;
				LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP = new ObservableSortedList<OxyPreset>(FCPKCFMACEIGCGKBNAIIEENBBLLIFKKECJPD.ReadDefinedPresets(out saved));

				PresetNewName = string.Empty;

				if (LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP.Count <= 0)
				{
					return;
				}

				foreach (var item in LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP)
				{
					FCPKCFMACEIGCGKBNAIIEENBBLLIFKKECJPD.SavePreset(item);
				}

				ModuleEntity entity;
				if (((ModuleSettings)BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.Modules).Entities.TryGetValue(KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.LoadedModule, out entity))
				{
					var lastPresetName = (string) entity.LastUsedProcess;
					var lastPreset = LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP.FirstOrDefault(i => i.Name == lastPresetName);
					SelectedPreset = lastPreset ?? LGJJIDCEOCHPKLKFFBHKPOLGGCDGEHGAFBMP.FirstOrDefault();
				}

				FOCENEKODGKBGKENGKGLLNFOKFLCICLEJKOI(this, EventArgs.Empty);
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
				if (oxyfuelPreset == null)
				{
					return;
				}

				var isSaved = FCPKCFMACEIGCGKBNAIIEENBBLLIFKKECJPD.SavePreset(oxyfuelPreset);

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
			HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.CuttingFeed = CuttingFeed;
			HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.ProbeStartHeight = ProbeStartHeight;
			HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.ProbeFeed = ProbeFeed;
			HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.CuttingHeight = CuttingHeight;
			HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.RapidHeight = RapidHeight;
			HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.ProbeRadius = ProbeRadius;
			HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.NozzleHeight = NozzleHeight;
			HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.RegDelay = RegDelay;
			HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.RegSpeed = RegSpeed;
			HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.PipeDiameter = PipeDiameter;
			CMJBADDLOCKAGJPMFLBAJLAHJNJPOIENNPPH.PreheatDelay = PreheatDelay;
			CMJBADDLOCKAGJPMFLBAJLAHJNJPOIENNPPH.PreheatOffDelay = PreheatOffDelay;
			FBLDMLBPMEOHLHKGMMFLFCMEHEOCFODGKPBL.BurningDelay = BurningDelay;
			FBLDMLBPMEOHLHKGMMFLFCMEHEOCFODGKPBL.CutOffDelay = CutOffDelay;
		}

		/// <summary>
		/// Obnovi zobrazene vlastnosti a nastavi novy nazev presetu jako platny.
		/// </summary>
		private void RefreshPresetProperties()
		{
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
			if (param is OxyfuelParameterType)
			{
				switch ((OxyfuelParameterType)param)
				{
				case OxyfuelParameterType.CuttingFeed:
					CuttingFeed += isDec ? -HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.CuttingFeedIncVal : HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.CuttingFeedIncVal;
					CuttingFeed = CuttingFeed >= 0 ? CuttingFeed : 0;
					break;

				case OxyfuelParameterType.ProbeStartHeight:
					ProbeStartHeight += isDec ? -HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.ProbeStartHeightIncVal : HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.ProbeStartHeightIncVal;
					ProbeStartHeight = ProbeStartHeight >= 0 ? ProbeStartHeight : 0;
					break;

				case OxyfuelParameterType.ProbeFeed:
					ProbeFeed += isDec ? -HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.ProbeFeedIncVal : HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.ProbeFeedIncVal;
					ProbeFeed = ProbeFeed >= 0 ? ProbeFeed : 0;
					break;

				case OxyfuelParameterType.CuttingHeight:
					CuttingHeight += isDec ? -HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.CuttingHeightIncVal : HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.CuttingHeightIncVal;
					CuttingHeight = CuttingHeight >= 0 ? CuttingHeight : 0;
					break;

				case OxyfuelParameterType.RapidHeight:
					RapidHeight += isDec ? -HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.RapidHeightIncVal : HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.RapidHeightIncVal;
					RapidHeight = RapidHeight >= 0 ? RapidHeight : 0;
					break;

				case OxyfuelParameterType.ProbeRadius:
					ProbeRadius += isDec ? -HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.ProbeRadiusIncVal : HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.ProbeRadiusIncVal;
					ProbeRadius = ProbeRadius >= 0 ? ProbeRadius : 0;
					break;

				case OxyfuelParameterType.NozzleHeight:
					NozzleHeight += isDec ? -HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.NozzleHeightIncVal : HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.NozzleHeightIncVal;
					break;

				case OxyfuelParameterType.RegDelay:
					RegDelay += isDec ? -HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.RegDelayIncVal : HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.RegDelayIncVal;
					RegDelay = RegDelay >= 0 ? RegDelay : 0;
					break;

				case OxyfuelParameterType.RegSpeed:
					RegSpeed += isDec ? -HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.RegSpeedIncVal : HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.RegSpeedIncVal;
					RegSpeed = RegSpeed >= 0 ? RegSpeed : 0;
					break;
			
				case OxyfuelParameterType.PipeDiameter:
					PipeDiameter += isDec ? -HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.PipeDiameterIncVal : HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC.PipeDiameterIncVal;
					PipeDiameter = PipeDiameter >= 0 ? PipeDiameter : 0;
					break;

				case OxyfuelParameterType.Any:
					break;

				default:
					throw new ArgumentOutOfRangeException("param", param, null);
				}
			}
			else if (param is OxyfuelDelayType)
			{
				var delayType = (OxyfuelDelayType) param;
				switch (delayType)
				{
					case OxyfuelDelayType.Preheat:
						PreheatDelay += isDec
							? -CMJBADDLOCKAGJPMFLBAJLAHJNJPOIENNPPH.PreheatDelayIncVal
							: CMJBADDLOCKAGJPMFLBAJLAHJNJPOIENNPPH.PreheatDelayIncVal;
						PreheatDelay = PreheatDelay >= 0 ? PreheatDelay : 0;
						break;
					case OxyfuelDelayType.PreheatOff:
						PreheatOffDelay += isDec
							? -CMJBADDLOCKAGJPMFLBAJLAHJNJPOIENNPPH.PreheatOffDelayIncVal
							: CMJBADDLOCKAGJPMFLBAJLAHJNJPOIENNPPH.PreheatOffDelayIncVal;
						PreheatOffDelay = PreheatOffDelay >= 0 ? PreheatOffDelay : 0;
						break;
					case OxyfuelDelayType.Burning:
						BurningDelay += isDec
							? -FBLDMLBPMEOHLHKGMMFLFCMEHEOCFODGKPBL.BurningDelayIncVal
							: FBLDMLBPMEOHLHKGMMFLFCMEHEOCFODGKPBL.BurningDelayIncVal;
						BurningDelay = BurningDelay >= 0 ? BurningDelay : 0;
						break;
					case OxyfuelDelayType.CutOff:
						CutOffDelay += isDec
							? -FBLDMLBPMEOHLHKGMMFLFCMEHEOCFODGKPBL.CutOffDelayIncVal
							: FBLDMLBPMEOHLHKGMMFLFCMEHEOCFODGKPBL.CutOffDelayIncVal;
						CutOffDelay = CutOffDelay >= 0 ? CutOffDelay : 0;
						break;
					case OxyfuelDelayType.Unknown:
						break;
					default:
						throw new ArgumentOutOfRangeException("param", param, null);
				}
			}
		}
	}
}
