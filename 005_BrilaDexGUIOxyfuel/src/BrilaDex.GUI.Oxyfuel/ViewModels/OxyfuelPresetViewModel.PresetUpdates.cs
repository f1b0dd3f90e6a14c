/*
 * Turns the current oxyfuel editor values into stored presets, and copies parameter changes
 * reported by the client into every preset in the list. AddPreset either overwrites
 * LastAddedEditPreset in place or builds a new custom preset. Both branches read the same fields
 * from Parameters and the preheat and cutting view-models, convert the values to millimeters where
 * the parameter ID asks for it, and mark the metadata as millimeters. OnPresetUpdatedFromClient
 * uses LastAddedEditPreset as the source of the new values and saves each preset it touches. The
 * update branch of AddPreset, UpdatePreset and the client handler all dereference
 * LastAddedEditPreset, so it has to be set before any of them runs.
 */
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Oxyfuel.Enumerations;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
	/// <summary>
	/// View-model for all oxyfuel presets
	/// </summary>
	public partial class OxyfuelPresetViewModel : ViewModelBase
	{
		#region Methods

		/// <summary>
		/// Adds the current values as a new preset to the list, or stores them in the last edited preset
		/// </summary>
		/// <param name="asNew">Determines if a new preset should be created</param>
		internal void AddPreset(bool asNew = false)
		{
			// The unit chosen in the client settings is the source unit for every conversion
			// below. The target is always millimeters, so stored presets do not depend on the unit
			// shown on screen.
			var unit = ClientPMControls.ClientSettings.System.DistanceUnits;
			// Update path: fields of the existing LastAddedEditPreset are overwritten, and no new
			// preset object is created.
			if (!asNew)
			{
				// A value goes through ConvertControlValue only when its parameter ID sets
				// UnitConversionNecessary. Otherwise the on-screen value is stored as it is.
				LastAddedEditPreset.CuttingFeed = PMID.OxyCuttingFeedID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.CuttingFeed, false) : Parameters.CuttingFeed;
				LastAddedEditPreset.ProbeStartHeight = PMID.OxyProbeStartHeightId.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.ProbeStartHeight, false) : Parameters.ProbeStartHeight;
				LastAddedEditPreset.ProbeFeed = PMID.OxyProbeFeedID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.ProbeFeed, false) : Parameters.ProbeFeed;
				LastAddedEditPreset.CuttingHeight = PMID.OxyCuttingHeightID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.CuttingHeight, false) : Parameters.CuttingHeight;
				LastAddedEditPreset.RapidHeight = PMID.OxyRapidHeightID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.RapidHeight, false) : Parameters.RapidHeight;
				LastAddedEditPreset.ProbeRadius = PMID.OxyProbeRadiusID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.ProbeRadius, false) : Parameters.ProbeRadius;
				LastAddedEditPreset.NozzleHeight = PMID.OxyNozzleHeightID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.NozzleHeight, false) : Parameters.NozzleHeight;
				LastAddedEditPreset.RegDelay = PMID.OxyRegDelayID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.RegDelay, false) : Parameters.RegDelay;
				LastAddedEditPreset.RegSpeed = PMID.OxyRegSpeedID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.RegSpeed, false) : Parameters.RegSpeed;
				LastAddedEditPreset.PipeDiameter = PMID.OxyPipeDiameterID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.PipeDiameter, false) : Parameters.PipeDiameter;
				// The four delays come from _preheatViewModel and _cuttingViewModel rather than
				// Parameters. They still pass the same per-ID conversion check as the distance
				// values.
				LastAddedEditPreset.PreheatDelay = PMID.OxyPreheatDelayID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, _preheatViewModel.PreheatDelay, false) : _preheatViewModel.PreheatDelay;
				LastAddedEditPreset.BurningDelay = PMID.OxyBurningDelayID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, _cuttingViewModel.BurningDelay, false) : _cuttingViewModel.BurningDelay;
				LastAddedEditPreset.CutOffDelay = PMID.OxyCutOffDelayID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, _cuttingViewModel.CutOffDelay, false) : _cuttingViewModel.CutOffDelay;
				LastAddedEditPreset.PreheatOffDelay = PMID.OxyPreheatOffDelayID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, _preheatViewModel.PreheatOffDelay, false) : _preheatViewModel.PreheatOffDelay;
				// This is set after the conversions so a later load knows the stored values are in
				// millimeters, whatever display unit was active at save time.
				LastAddedEditPreset.Metadata.DistanceUnits = DistanceUnits.Millimeters;
				// Persisting and returning here means the update path leaves PresetList and the
				// current selection unchanged.
				PresetDataAccessService.SavePreset(LastAddedEditPreset);
				return;
			}

			// The name is a localized prefix plus the local time to the minute. Two presets
			// created in the same minute therefore get identical names, and this method does not
			// check for that.
			var newPresetName = string.Concat(Strings.NewOxyfuelPreset, " ", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
			// New presets are always of type Custom. Their metadata is marked as millimeters at
			// construction, matching the conversion applied to each field below.
			var preset = new OxyPreset(new OxyPresetMetadata(PresetType.Custom, newPresetName) { DistanceUnits = DistanceUnits.Millimeters })
			{
				// This is the same conversion pattern as the update branch. A change to one
				// branch's field list has to be mirrored in the other.
				CuttingFeed = PMID.OxyCuttingFeedID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.CuttingFeed, false) : Parameters.CuttingFeed,
				ProbeStartHeight = PMID.OxyProbeStartHeightId.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.ProbeStartHeight, false) : Parameters.ProbeStartHeight,
				ProbeFeed = PMID.OxyProbeFeedID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.ProbeFeed, false) : Parameters.ProbeFeed,
				CuttingHeight = PMID.OxyCuttingHeightID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.CuttingHeight, false) : Parameters.CuttingHeight,
				RapidHeight = PMID.OxyRapidHeightID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.RapidHeight, false) : Parameters.RapidHeight,
				ProbeRadius = PMID.OxyProbeRadiusID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.ProbeRadius, false) : Parameters.ProbeRadius,
				NozzleHeight = PMID.OxyNozzleHeightID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.NozzleHeight, false) : Parameters.NozzleHeight,
				RegDelay = PMID.OxyRegDelayID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.RegDelay, false) : Parameters.RegDelay,
				RegSpeed = PMID.OxyRegSpeedID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.RegSpeed, false) : Parameters.RegSpeed,
				PipeDiameter = PMID.OxyPipeDiameterID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, Parameters.PipeDiameter, false) : Parameters.PipeDiameter,
				PreheatDelay = PMID.OxyPreheatDelayID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, _preheatViewModel.PreheatDelay, false) : _preheatViewModel.PreheatDelay,
				BurningDelay = PMID.OxyBurningDelayID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, _cuttingViewModel.BurningDelay, false) : _cuttingViewModel.BurningDelay,
				CutOffDelay = PMID.OxyCutOffDelayID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, _cuttingViewModel.CutOffDelay, false) : _cuttingViewModel.CutOffDelay,
				PreheatOffDelay = PMID.OxyPreheatOffDelayID.UnitConversionNecessary ? ClientPMControls.ConvertControlValue(unit, DistanceUnits.Millimeters, _preheatViewModel.PreheatOffDelay, false) : _preheatViewModel.PreheatOffDelay
			};

			// The new preset is only added to the in-memory list and selected. Unlike the update
			// path, this branch makes no SavePreset call.
			PresetList.Add(preset);
			SelectedPreset = preset;
			Select(null);
		}
		#endregion

	#region Event Methods

	/// <summary>
	/// Called when a preset was updated from client event was raised
	/// </summary>
	/// <param name="sender">The sender</param>
	/// <param name="e">The EventArgs</param>
	private void OnPresetUpdatedFromClient(object sender, EventArgs<List<Enum>> e)
	{
		// Any exception during the loop is logged as handled and swallowed. A failing save can
		// therefore leave earlier presets updated and saved while later ones are left untouched.
		try
		{
			// A null event, null data or an empty list returns at once, without logging or saving
			// anything.
			if (e?.Data == null || e.Data.Count <= 0)
				return;
			PMExceptionHandler.LogMessage(string.Format(Strings.Info_PresetUpdatedFromClient, e.Data.Count),PMExceptionHandler.Level.Debug);
			// Each preset in PresetList receives the changed values, not only the selected one.
			// The values are read from LastAddedEditPreset, so its fields must already hold the
			// client's new values when this event arrives.
			foreach (var preset in PresetList)
			{
				var updated = false;
				foreach (var item in e.Data)
				{
					// Items are matched by enum type. OxyfuelParameterType and OxyfuelDelayType
					// select which field to copy, and members of any other enum type copy nothing.
					switch (item)
					{
						case OxyfuelParameterType parameterType:
							// Only the ten listed parameter types are copied. Any other
							// OxyfuelParameterType value leaves the preset unchanged.
							switch (parameterType)
							{
								case OxyfuelParameterType.CuttingFeed:
									preset.CuttingFeed = LastAddedEditPreset.CuttingFeed;
									break;
								case OxyfuelParameterType.ProbeStartHeight:
									preset.ProbeStartHeight = LastAddedEditPreset.ProbeStartHeight;
									break;
								case OxyfuelParameterType.ProbeFeed:
									preset.ProbeFeed = LastAddedEditPreset.ProbeFeed;
									break;
								case OxyfuelParameterType.CuttingHeight:
									preset.CuttingHeight = LastAddedEditPreset.CuttingHeight;
									break;
								case OxyfuelParameterType.RapidHeight:
									preset.RapidHeight = LastAddedEditPreset.RapidHeight;
									break;
								case OxyfuelParameterType.ProbeRadius:
									preset.ProbeRadius = LastAddedEditPreset.ProbeRadius;
									break;
								case OxyfuelParameterType.NozzleHeight:
									preset.NozzleHeight = LastAddedEditPreset.NozzleHeight;
									break;
								case OxyfuelParameterType.RegDelay:
									preset.RegDelay = LastAddedEditPreset.RegDelay;
									break;
								case OxyfuelParameterType.RegSpeed:
									preset.RegSpeed = LastAddedEditPreset.RegSpeed;
									break;
								case OxyfuelParameterType.PipeDiameter:
									preset.PipeDiameter = LastAddedEditPreset.PipeDiameter;
									break;
							}
							break;
						case OxyfuelDelayType delayType:
							// Each delay type maps to the delay field of the same name. Values
							// outside these four cases copy nothing.
							switch (delayType)
							{
								case OxyfuelDelayType.Preheat:
									preset.PreheatDelay = LastAddedEditPreset.PreheatDelay;
									break;
								case OxyfuelDelayType.Burning:
									preset.BurningDelay = LastAddedEditPreset.BurningDelay;
									break;
								case OxyfuelDelayType.CutOff:
									preset.CutOffDelay = LastAddedEditPreset.CutOffDelay;
									break;
								case OxyfuelDelayType.PreheatOff:
									preset.PreheatOffDelay = LastAddedEditPreset.PreheatOffDelay;
									break;
							}
							break;
					}
					// The flag is set for every item, matched or not. Because Data is non-empty
					// past the guard, every preset in the list ends up being saved.
					updated = true;
				}
				// Saving happens once per preset, after all items have been applied. Three changed
				// fields on five presets give five saves, not fifteen.
				if (updated)
					PresetDataAccessService.SavePreset(preset);
			}
			// The first count is the number of enum items received, and the second is the size of
			// the whole list, because all presets were touched.
			PMExceptionHandler.LogMessage(string.Format("{0} parameters from client applied to {1} presets", e.Data.Count, PresetList.Count),PMExceptionHandler.Level.Debug);
		}
		catch (Exception exception)
		{
			// The current method's name is passed along, so the log entry identifies this handler
			// as the origin.
			PMExceptionHandler.Log(exception, PMExceptionHandler.Level.HandledException, MethodBase.GetCurrentMethod().Name);
		}
	}

	/// <summary>
	/// Called when client settings were saved
	/// </summary>
	/// <param name="sender">The sender</param>
	/// <param name="e">The SettingsUpdatedEventArgs</param>
	private void OnClientSettingsSaved(object sender, SettingsUpdatedEventArgs e)
	{
	}
	#endregion

	private void UpdatePreset()
	{
		// Writes the current values into the last added or edited preset via SaveParameters. A
		// null LastAddedEditPreset reaches that call unchecked.
		SaveParameters(LastAddedEditPreset);
	}

	/// <summary>
	/// Determines if the control is allowed
	/// </summary>
	/// <param name="t">The control type</param>
	/// <returns>True if editing is allowed</returns>
	private bool IsControlAllowed(Enum t)
	{
		// The control type t is ignored. Every parameter control is enabled or disabled together,
		// following CanEdit.
		return CanEdit;
	}

	/// <summary>
	/// Determines if the delay control is allowed
	/// </summary>
	/// <param name="t">The delay type</param>
	/// <returns>True if editing is allowed</returns>
	private bool IsDelayControlAllowed(Enum t)
	{
		// Same rule as for parameter controls: the delay type is ignored, and all delay controls
		// follow CanEdit.
		return CanEdit;
	}

	}
}
