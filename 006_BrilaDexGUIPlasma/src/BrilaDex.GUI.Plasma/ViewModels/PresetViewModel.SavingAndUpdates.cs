/*
 * Saves the values held in the cutting and height control parameter objects as presets, and copies
 * changed parameter values from the active preset into every preset in the list. SavePreset reads
 * both parameter objects and converts each value that IsDistanceParameter marks as a distance from
 * the unit in the general settings into metric. It then either overwrites the active preset and
 * saves only that one through the preset repository, or builds a new user preset, adds and selects
 * it, and saves the whole list. OnCuttingParametersChanged copies the active preset's stored
 * values for each changed parameter type into each listed preset and saves each preset in turn.
 * The shared state is activePreset, PresetsList, the two parameter objects, settingsManager and
 * presetRepository. Presets written by SavePreset are marked metric in their metadata.
 */
namespace BrilaDex.GUI.Plasma.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GalaSoft.MvvmLight;
    using BrilaDex.GUI.Models;
    using BrilaDex.GUI.Plasma.Enumerations;
    using BrilaDex.GUI.Plasma.Models;
    using BrilaDex.GUI.Shared.Core;
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Models;
    using BrilaDex.GUI.Shared.Properties;

    /// <summary>
    /// A VM which contains all presets.
    /// </summary>
    public partial class PresetViewModel : ViewModelBase
    {
        /// <summary>
        /// Saves the current settings, either into the active preset or into a new preset.
        /// </summary>
        /// <param name="asNew">True to create a new user preset, false to update the active preset.</param>
        internal void SavePreset(bool asNew = false)
        {
            // The update branch writes into the existing activePreset object, so any other holder
            // of that reference sees the new values at once. It returns before the new-preset code
            // below can run.
            if (!asNew)
            {
                // toMetric returns the value unchanged unless IsDistanceParameter reports the
                // parameter as a distance. In that case it converts from the unit chosen in the
                // general settings to metric. The settings unit is read on each call, so all
                // twenty conversions use whatever unit is current while this method runs.
                Func<CuttingParameterType, double, double> toMetric = (parameter, value) => this.IsDistanceParameter(parameter)
                    ? this.settingsManager.ConvertDistance(this.settingsManager.Settings.General.DistanceUnits, DistanceUnits.Metric, value, false) : value;
                // Each of the twenty fields goes through toMetric. A field that is not listed here
                // keeps its previously stored value in the active preset.
                this.activePreset.CuttingFeed = toMetric(CuttingParameterType.CuttingFeed, this.cuttingParameters.CuttingFeed);
                this.activePreset.ProbeStartHeight = toMetric(CuttingParameterType.ProbeStartHeight, this.cuttingParameters.ProbeStartHeight);
                this.activePreset.ProbeFeed = toMetric(CuttingParameterType.ProbeFeed, this.cuttingParameters.ProbeFeed);
                this.activePreset.PierceHeight = toMetric(CuttingParameterType.PierceHeight, this.cuttingParameters.PierceHeight);
                this.activePreset.PierceDelay = toMetric(CuttingParameterType.PierceDelay, this.cuttingParameters.PierceDelay);
                this.activePreset.CuttingHeight = toMetric(CuttingParameterType.CuttingHeight, this.cuttingParameters.CuttingHeight);
                this.activePreset.DurationArcTransfer = toMetric(CuttingParameterType.DurationArcTransfer, this.cuttingParameters.DurationArcTransfer);
                this.activePreset.RapidHeight = toMetric(CuttingParameterType.RapidHeight, this.cuttingParameters.RapidHeight);
                this.activePreset.ProbeRadius = toMetric(CuttingParameterType.ProbeRadius, this.cuttingParameters.ProbeRadius);
                this.activePreset.NozzleHeight = toMetric(CuttingParameterType.NozzleHeight, this.cuttingParameters.NozzleHeight);
                // From VoltageDesired on, the source is heightControlParameters instead of
                // cuttingParameters, but the same conversion rule applies.
                this.activePreset.VoltageDesired = toMetric(CuttingParameterType.VoltageDesired, this.heightControlParameters.VoltageDesired);
                this.activePreset.VoltageExcess = toMetric(CuttingParameterType.VoltageExcess, this.heightControlParameters.VoltageExcess);
                this.activePreset.VoltageDivider = toMetric(CuttingParameterType.VoltageDivider, this.heightControlParameters.VoltageDivider);
                this.activePreset.RegulationDelay = toMetric(CuttingParameterType.RegulationDelay, this.heightControlParameters.RegulationDelay);
                // Each assignment replaces the stored value outright. No value is validated or
                // range-checked here before saving.
                this.activePreset.SmartBurnHeight = toMetric(CuttingParameterType.SmartBurnHeight, this.heightControlParameters.SmartBurnHeight);
                this.activePreset.RegulationSpeed = toMetric(CuttingParameterType.RegulationSpeed, this.heightControlParameters.RegulationSpeed);
                this.activePreset.RegulationSpeedMin = toMetric(CuttingParameterType.RegulationSpeedMin, this.heightControlParameters.RegulationSpeedMin);
                this.activePreset.TubeDiameter = toMetric(CuttingParameterType.TubeDiameter, this.heightControlParameters.TubeDiameter);
                this.activePreset.ArcSlowdownRadius = toMetric(CuttingParameterType.ArcSlowdownRadius, this.heightControlParameters.ArcSlowdownRadius);
                this.activePreset.ArcSlowdownPercent = toMetric(CuttingParameterType.ArcSlowdownPercent, this.heightControlParameters.ArcSlowdownPercent);
                // The recorded unit is set to Metric after the values are converted, so the
                // preset's metadata matches the numbers it now holds.
                this.activePreset.Metadata.DistanceUnits = DistanceUnits.Metric;
                // Only this one preset is written. Other presets in PresetsList are not saved by
                // this branch.
                this.presetRepository.SaveModel(this.activePreset, null, null, null);
                return;
            }

            // 'as string' gives null when PresetName holds something other than a string, and
            // concatenating null with the time text gives just the time text, so the name is never
            // null. For example, a PresetName of "Steel 3mm" becomes "Steel 3mm" followed by the
            // current time in the TimeDisplayFormat pattern. This keeps repeated saves under one
            // name apart as long as the formatted times differ.
            string name = (this.PresetName as string) + DateTime.Now.ToString(Settings.Default.TimeDisplayFormat);
            // The user's unit is read once here, so every conversion below uses the same source
            // unit.
            DistanceUnits distanceUnits = this.settingsManager.Settings.General.DistanceUnits;
            // The new preset is always a user preset. Its metadata is marked metric before the
            // values are filled in, because each distance value below is converted into metric.
            var metadata = new PresetMetadata(PresetType.User, name);
            metadata.DistanceUnits = DistanceUnits.Metric;
            var newPreset = new Preset(metadata);
            // Each block below repeats the toMetric rule from the update branch by hand.
            // IsDistanceParameter chooses between converting from distanceUnits to metric and
            // copying the value unchanged.
            if (this.IsDistanceParameter(CuttingParameterType.CuttingFeed))
            {
                newPreset.CuttingFeed = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.cuttingParameters.CuttingFeed, false);
            }
            else
            {
                newPreset.CuttingFeed = this.cuttingParameters.CuttingFeed;
            }

            if (this.IsDistanceParameter(CuttingParameterType.ProbeStartHeight))
            {
                newPreset.ProbeStartHeight = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.cuttingParameters.ProbeStartHeight, false);
            }
            else
            {
                newPreset.ProbeStartHeight = this.cuttingParameters.ProbeStartHeight;
            }

            if (this.IsDistanceParameter(CuttingParameterType.ProbeFeed))
            {
                newPreset.ProbeFeed = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.cuttingParameters.ProbeFeed, false);
            }
            else
            {
                newPreset.ProbeFeed = this.cuttingParameters.ProbeFeed;
            }

            if (this.IsDistanceParameter(CuttingParameterType.PierceHeight))
            {
                newPreset.PierceHeight = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.cuttingParameters.PierceHeight, false);
            }
            else
            {
                newPreset.PierceHeight = this.cuttingParameters.PierceHeight;
            }

            if (this.IsDistanceParameter(CuttingParameterType.PierceDelay))
            {
                newPreset.PierceDelay = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.cuttingParameters.PierceDelay, false);
            }
            else
            {
                newPreset.PierceDelay = this.cuttingParameters.PierceDelay;
            }

            if (this.IsDistanceParameter(CuttingParameterType.CuttingHeight))
            {
                newPreset.CuttingHeight = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.cuttingParameters.CuttingHeight, false);
            }
            else
            {
                newPreset.CuttingHeight = this.cuttingParameters.CuttingHeight;
            }

            if (this.IsDistanceParameter(CuttingParameterType.DurationArcTransfer))
            {
                newPreset.DurationArcTransfer = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.cuttingParameters.DurationArcTransfer, false);
            }
            else
            {
                newPreset.DurationArcTransfer = this.cuttingParameters.DurationArcTransfer;
            }

            if (this.IsDistanceParameter(CuttingParameterType.RapidHeight))
            {
                newPreset.RapidHeight = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.cuttingParameters.RapidHeight, false);
            }
            else
            {
                newPreset.RapidHeight = this.cuttingParameters.RapidHeight;
            }

            if (this.IsDistanceParameter(CuttingParameterType.ProbeRadius))
            {
                newPreset.ProbeRadius = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.cuttingParameters.ProbeRadius, false);
            }
            else
            {
                newPreset.ProbeRadius = this.cuttingParameters.ProbeRadius;
            }

            if (this.IsDistanceParameter(CuttingParameterType.NozzleHeight))
            {
                newPreset.NozzleHeight = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.cuttingParameters.NozzleHeight, false);
            }
            else
            {
                newPreset.NozzleHeight = this.cuttingParameters.NozzleHeight;
            }

            // From here the source is heightControlParameters instead of cuttingParameters, in the
            // same order as the update branch.
            if (this.IsDistanceParameter(CuttingParameterType.VoltageDesired))
            {
                newPreset.VoltageDesired = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.heightControlParameters.VoltageDesired, false);
            }
            else
            {
                newPreset.VoltageDesired = this.heightControlParameters.VoltageDesired;
            }

            if (this.IsDistanceParameter(CuttingParameterType.VoltageExcess))
            {
                newPreset.VoltageExcess = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.heightControlParameters.VoltageExcess, false);
            }
            else
            {
                newPreset.VoltageExcess = this.heightControlParameters.VoltageExcess;
            }

            if (this.IsDistanceParameter(CuttingParameterType.VoltageDivider))
            {
                newPreset.VoltageDivider = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.heightControlParameters.VoltageDivider, false);
            }
            else
            {
                newPreset.VoltageDivider = this.heightControlParameters.VoltageDivider;
            }

            if (this.IsDistanceParameter(CuttingParameterType.RegulationDelay))
            {
                newPreset.RegulationDelay = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.heightControlParameters.RegulationDelay, false);
            }
            else
            {
                newPreset.RegulationDelay = this.heightControlParameters.RegulationDelay;
            }

            if (this.IsDistanceParameter(CuttingParameterType.SmartBurnHeight))
            {
                newPreset.SmartBurnHeight = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.heightControlParameters.SmartBurnHeight, false);
            }
            else
            {
                newPreset.SmartBurnHeight = this.heightControlParameters.SmartBurnHeight;
            }

            if (this.IsDistanceParameter(CuttingParameterType.RegulationSpeed))
            {
                newPreset.RegulationSpeed = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.heightControlParameters.RegulationSpeed, false);
            }
            else
            {
                newPreset.RegulationSpeed = this.heightControlParameters.RegulationSpeed;
            }

            if (this.IsDistanceParameter(CuttingParameterType.RegulationSpeedMin))
            {
                newPreset.RegulationSpeedMin = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.heightControlParameters.RegulationSpeedMin, false);
            }
            else
            {
                newPreset.RegulationSpeedMin = this.heightControlParameters.RegulationSpeedMin;
            }

            if (this.IsDistanceParameter(CuttingParameterType.TubeDiameter))
            {
                newPreset.TubeDiameter = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.heightControlParameters.TubeDiameter, false);
            }
            else
            {
                newPreset.TubeDiameter = this.heightControlParameters.TubeDiameter;
            }

            if (this.IsDistanceParameter(CuttingParameterType.ArcSlowdownRadius))
            {
                newPreset.ArcSlowdownRadius = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.heightControlParameters.ArcSlowdownRadius, false);
            }
            else
            {
                newPreset.ArcSlowdownRadius = this.heightControlParameters.ArcSlowdownRadius;
            }

            // ArcSlowdownPercent is the last of twenty fields. The set copied here matches the
            // twenty fields in the update branch and the twenty cases in the switch of
            // OnCuttingParametersChanged, so a new field has to be added in all three places.
            if (this.IsDistanceParameter(CuttingParameterType.ArcSlowdownPercent))
            {
                newPreset.ArcSlowdownPercent = this.settingsManager.ConvertDistance(distanceUnits, DistanceUnits.Metric, this.heightControlParameters.ArcSlowdownPercent, false);
            }
            else
            {
                newPreset.ArcSlowdownPercent = this.heightControlParameters.ArcSlowdownPercent;
            }

            // newPreset is added to PresetsList before it becomes SelectedPreset, so the selection
            // refers to an item that is already in the list.
            var selectedPreset = newPreset;
            this.PresetsList.Add(newPreset);
            this.SelectedPreset = selectedPreset;
            // Unlike the update branch, which writes only activePreset, this saves the whole list,
            // including the new preset.
            this.SaveAllPresets(null);
        }

        /// <summary>
        /// Applies the changed cutting parameters to all presets.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="eventArgs">The changed parameter types.</param>
        private void OnCuttingParametersChanged(object sender, EventArgs<List<CuttingParameterType>> eventArgs)
        {
            try
            {
                // Returns early when there are no event args, no data, or an empty list of changed
                // types, so nothing is logged or saved for an empty change.
                if (eventArgs == null || eventArgs.Data == null || eventArgs.Data.Count <= 0)
                {
                    return;
                }

                // The verbose log records how many parameter types changed before any preset is
                // touched.
                PMExceptionHandler.LogMessage(string.Format(Resources.UpdatingPresetsWhereValuesChanged, eventArgs.Data.Count), PMExceptionHandler.Level.Verbose, string.Empty);
                // Every preset in PresetsList is visited, with no filter on preset type. Values
                // are taken from activePreset without unit conversion, so they land in whatever
                // unit activePreset holds, which is metric after SavePreset runs with asNew false.
                foreach (var preset in this.PresetsList)
                {
                    // presetUpdated starts false for each preset and decides whether this preset
                    // is written back.
                    bool presetUpdated = false;
                    // Example: with Data holding CuttingFeed and PierceHeight and four presets in
                    // the list, each preset receives both values from activePreset and is saved
                    // once, giving four SaveModel calls.
                    foreach (CuttingParameterType parameter in eventArgs.Data)
                    {
                        // Duplicate types in Data just copy the same value twice. A type with no
                        // case here leaves the preset's fields unchanged.
                        switch (parameter)
                        {
                            case CuttingParameterType.CuttingFeed:
                                preset.CuttingFeed = this.activePreset.CuttingFeed;
                                break;

                            case CuttingParameterType.ProbeStartHeight:
                                preset.ProbeStartHeight = this.activePreset.ProbeStartHeight;
                                break;

                            case CuttingParameterType.ProbeFeed:
                                preset.ProbeFeed = this.activePreset.ProbeFeed;
                                break;

                            case CuttingParameterType.PierceHeight:
                                preset.PierceHeight = this.activePreset.PierceHeight;
                                break;

                            case CuttingParameterType.PierceDelay:
                                preset.PierceDelay = this.activePreset.PierceDelay;
                                break;

                            case CuttingParameterType.CuttingHeight:
                                preset.CuttingHeight = this.activePreset.CuttingHeight;
                                break;

                            case CuttingParameterType.DurationArcTransfer:
                                preset.DurationArcTransfer = this.activePreset.DurationArcTransfer;
                                break;

                            case CuttingParameterType.RapidHeight:
                                preset.RapidHeight = this.activePreset.RapidHeight;
                                break;

                            case CuttingParameterType.ProbeRadius:
                                preset.ProbeRadius = this.activePreset.ProbeRadius;
                                break;

                            case CuttingParameterType.NozzleHeight:
                                preset.NozzleHeight = this.activePreset.NozzleHeight;
                                break;

                            case CuttingParameterType.VoltageDesired:
                                preset.VoltageDesired = this.activePreset.VoltageDesired;
                                break;

                            case CuttingParameterType.VoltageExcess:
                                preset.VoltageExcess = this.activePreset.VoltageExcess;
                                break;

                            case CuttingParameterType.VoltageDivider:
                                preset.VoltageDivider = this.activePreset.VoltageDivider;
                                break;

                            case CuttingParameterType.RegulationDelay:
                                preset.RegulationDelay = this.activePreset.RegulationDelay;
                                break;

                            case CuttingParameterType.SmartBurnHeight:
                                preset.SmartBurnHeight = this.activePreset.SmartBurnHeight;
                                break;

                            case CuttingParameterType.RegulationSpeed:
                                preset.RegulationSpeed = this.activePreset.RegulationSpeed;
                                break;

                            case CuttingParameterType.RegulationSpeedMin:
                                preset.RegulationSpeedMin = this.activePreset.RegulationSpeedMin;
                                break;

                            case CuttingParameterType.TubeDiameter:
                                preset.TubeDiameter = this.activePreset.TubeDiameter;
                                break;

                            case CuttingParameterType.ArcSlowdownRadius:
                                preset.ArcSlowdownRadius = this.activePreset.ArcSlowdownRadius;
                                break;

                            case CuttingParameterType.ArcSlowdownPercent:
                                preset.ArcSlowdownPercent = this.activePreset.ArcSlowdownPercent;
                                break;
                        }

                        // presetUpdated is set after the switch for every entry, whether or not a
                        // case matched, so every preset is saved whenever Data holds at least one
                        // entry.
                        presetUpdated = true;
                    }

                    if (presetUpdated)
                    {
                        // Each preset is saved right after its own changes. If a save throws,
                        // presets earlier in the list are already written and later ones are left
                        // unchanged.
                        this.presetRepository.SaveModel(preset, null, null, null);
                    }
                }

                // The summary log gives the number of changed types and the number of presets in
                // the list.
                PMExceptionHandler.LogMessage(string.Format(Resources.ModifiedPresetsReapplied, eventArgs.Data.Count, this.PresetsList.Count), PMExceptionHandler.Level.Verbose, string.Empty);
            }
            catch (Exception exception)
            {
                // Any exception from a setter, the repository or the formatting is logged at
                // exception level and not rethrown. The event source never sees the failure, and
                // the summary log above is skipped.
                PMExceptionHandler.Log(exception, PMExceptionHandler.Level.Exception, string.Empty);
            }
        }

        /// <summary>
        /// Handles updated settings.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="eventArgs">Not used.</param>
        private void OnSettingsUpdated(object sender, SettingsUpdatedEventArgs eventArgs)
        {
        }

        /// <summary>
        /// Determines whether a parameter may be updated.
        /// </summary>
        /// <param name="parameter">Not used.</param>
        /// <returns>True if editing is allowed.</returns>
        private bool CanUpdateParameter(CuttingParameterType parameter)
        {
            // The parameter argument is ignored, so every parameter is allowed or refused together
            // according to isEditingAllowed.
            return this.isEditingAllowed;
        }

        /// <summary>
        /// Determines whether a parameter may be reset.
        /// </summary>
        /// <param name="parameter">Not used.</param>
        /// <returns>True if editing is allowed.</returns>
        private bool CanResetParameter(CuttingParameterType parameter)
        {
            // Reset uses the same isEditingAllowed flag as update, so the two checks always agree
            // for any parameter.
            return this.isEditingAllowed;
        }
    }
}
