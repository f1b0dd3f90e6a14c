/*
 * Exposes three numeric values from the selected preset's Technical section to bindings, along
 * with fixed-value properties for the editor's plus/minus buttons. Each numeric getter reads the
 * stored value. When the matching Parameters entry reports IsDistance, the getter converts that
 * value from the preset's DistanceUnits to the display DistanceUnits held in the controls service
 * settings, and the setter converts back the other way before storing. All of this depends on
 * SelectedPreset, Parameters and _pmControlsService, which the other parts of this partial class
 * share. A null SelectedPreset reads as zero and ignores writes.
 */
#region NameSpaces
#region

using System;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Shared.Enumerations;

#endregion
#endregion

namespace BrilaDex.GUI.Plasma.ViewModels
{
    public partial class PresetViewModel : ViewModelBase
    {
        #region Properties

        #region Health

        /// <summary>
        ///   Define the tube diameter
        /// </summary>
        public double TubeDiameter
        {
            get
            {
                // With no preset selected, bindings read 0 instead of dereferencing a null preset.
                if (SelectedPreset == null)
                    return 0d;

                // The Parameters entry decides whether conversion applies; a value that is not a
                // distance passes through exactly as stored.
                if (!Parameters.TubeDiameter.IsDistance)
                    return SelectedPreset.Technical.TubeDiameter;

                DistanceUnits distanceUnits = _pmControlsService.Settings.Display.DistanceUnits;
                DistanceUnits presetUnits = SelectedPreset.Technical.DistanceUnits;
                // Converts from the preset's stored unit to the display unit. The setter passes
                // the same two units in the opposite order, so a value read and then written back
                // maps to the preset's unit again.
                return _pmControlsService.ConvertUnits(presetUnits, distanceUnits, SelectedPreset.Technical.TubeDiameter, false);
            }
            set
            {
                // Holds the incoming value in the preset's own units after any conversion; this is
                // the value that is compared and stored.
                double cutHeight;
                if (SelectedPreset == null)
                    return;

                // Input arrives in display units, so it is converted to preset units before being
                // compared with the stored value.
                if (Parameters.TubeDiameter.IsDistance)
                {
                    DistanceUnits distanceUnits = _pmControlsService.Settings.Display.DistanceUnits;
                    DistanceUnits presetUnits = SelectedPreset.Technical.DistanceUnits;
                    cutHeight = _pmControlsService.ConvertUnits(distanceUnits, presetUnits, value, false);
                }
                else
                    cutHeight = value;

                // If the converted value differs from the stored one by less than
                // Constant.VelocityEpsilon, nothing is written and no notification is raised. For
                // example, when the view writes back the value it just displayed, the round trip
                // through ConvertUnits may leave a tiny residue; this check keeps that residue
                // from counting as an edit.
                if (Math.Abs(SelectedPreset.Technical.TubeDiameter - cutHeight) < Constant.VelocityEpsilon)
                    return;

                SelectedPreset.Technical.TubeDiameter = cutHeight;
                // The notification follows the model update, so any handler that re-reads the
                // property sees the new value.
                RaisePropertyChanged("PROPERTY_NAME");
            }
        }

        /// <summary>
        /// Follows the same read, convert, compare and store pattern as TubeDiameter, applied to
        /// Technical.ArcSlowdownRadius and gated by Parameters.ArcSlowdownRadius.
        /// </summary>
        public double ArcSlowdownRadius
        {
            get
            {
                if (SelectedPreset == null)
                    return 0d;

                if (!Parameters.ArcSlowdownRadius.IsDistance)
                    return SelectedPreset.Technical.ArcSlowdownRadius;

                DistanceUnits distanceUnits = _pmControlsService.Settings.Display.DistanceUnits;
                DistanceUnits presetUnits = SelectedPreset.Technical.DistanceUnits;
                // Preset units to display units, used only when the radius is flagged as a
                // distance.
                return _pmControlsService.ConvertUnits(presetUnits, distanceUnits, SelectedPreset.Technical.ArcSlowdownRadius, false);
            }
            set
            {
                double arcSlowdownRadius;
                if (SelectedPreset == null)
                    return;

                // Display units to preset units, the reverse of the getter's argument order.
                if (Parameters.ArcSlowdownRadius.IsDistance)
                {
                    DistanceUnits distanceUnits = _pmControlsService.Settings.Display.DistanceUnits;
                    DistanceUnits presetUnits = SelectedPreset.Technical.DistanceUnits;
                    arcSlowdownRadius = _pmControlsService.ConvertUnits(distanceUnits, presetUnits, value, false);
                }
                else
                    arcSlowdownRadius = value;

                // A change below the epsilon leaves the radius and listeners untouched.
                if (Math.Abs(SelectedPreset.Technical.ArcSlowdownRadius - arcSlowdownRadius) < Constant.VelocityEpsilon)
                    return;

                SelectedPreset.Technical.ArcSlowdownRadius = arcSlowdownRadius;
                RaisePropertyChanged("PROPERTY_NAME");
            }
        }

        /// <summary>
        /// Backed by Technical.ArcSlowdownRadiusPercent. It goes through the same unit conversion
        /// as the other values, but only when Parameters.ArcSlowdownPercent reports IsDistance;
        /// otherwise the number passes through unchanged.
        /// </summary>
        public double ArcSlowdownPercent
        {
            get
            {
                if (SelectedPreset == null)
                    return 0d;

                if (!Parameters.ArcSlowdownPercent.IsDistance)
                    return SelectedPreset.Technical.ArcSlowdownRadiusPercent;

                DistanceUnits distanceUnits = _pmControlsService.Settings.Display.DistanceUnits;
                DistanceUnits presetUnits = SelectedPreset.Technical.DistanceUnits;
                // Same conversion call as the other getters, applied to the percent field.
                return _pmControlsService.ConvertUnits(presetUnits, distanceUnits, SelectedPreset.Technical.ArcSlowdownRadiusPercent, false);
            }
            set
            {
                double arcSlowdownPercent;
                if (SelectedPreset == null)
                    return;

                if (Parameters.ArcSlowdownPercent.IsDistance)
                {
                    DistanceUnits distanceUnits = _pmControlsService.Settings.Display.DistanceUnits;
                    DistanceUnits presetUnits = SelectedPreset.Technical.DistanceUnits;
                    // Converts display input into preset units when the IsDistance flag is set,
                    // mirroring the getter.
                    arcSlowdownPercent = _pmControlsService.ConvertUnits(distanceUnits, presetUnits, value, false);
                }
                else
                    arcSlowdownPercent = value;

                // Uses the same epsilon comparison, so values within the tolerance are not stored
                // again.
                if (Math.Abs(SelectedPreset.Technical.ArcSlowdownRadiusPercent - arcSlowdownPercent) < Constant.VelocityEpsilon)
                    return;

                SelectedPreset.Technical.ArcSlowdownRadiusPercent = arcSlowdownPercent;
                RaisePropertyChanged("PROPERTY_NAME");
            }
        }

        #endregion

        #region Cut Feed Value

        /// <summary>
        /// Each plus/minus button has two properties. The Enabled getter returns true, so the
        /// button stays clickable. The State getter returns false and its setter discards whatever
        /// is assigned, so a two-way binding can write without error but always reads back false.
        /// </summary>
        public bool BtnCutFeedMinusEnabled
        {
            get { return true; }
        }
        /// <summary>
        /// The empty setter accepts writes without storing anything, so the value never changes and
        /// no notification is raised.
        /// </summary>
        public bool BtnCutFeedMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnCutFeedPlusEnabled
        {
            get { return true; }
        }
        public bool BtnCutFeedPlusState
        {
            get { return false; }
            set { }
        }



        #endregion

        #region Start height

        /// <summary>
        /// Start-height buttons follow the same fixed pattern: enabled, with a state that always
        /// reads false.
        /// </summary>
        public bool BtnProbeStartHeightMinusEnabled
        {
            get { return true; }
        }
        public bool BtnProbeStartHeightMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnProbeStartHeightPlusEnabled
        {
            get { return true; }
        }
        public bool BtnProbeStartHeightPlusState
        {
            get { return false; }
            set { }
        }

        #endregion

        #region Probe feed value

        /// <summary>
        /// Probe-feed buttons hold no state; the values are the same constants as above.
        /// </summary>
        public bool BtnProbeFeedMinusEnabled
        {
            get { return true; }
        }
        public bool BtnProbeFeedMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnProbeFeedPlusEnabled
        {
            get { return true; }
        }
        public bool BtnProbeFeedPlusState
        {
            get { return false; }
            set { }
        }

        #endregion

        #region Pierce height

        /// <summary>
        /// Pierce-height buttons report the same fixed values: Enabled is true and State is false.
        /// </summary>
        public bool BtnPierceHeightMinusEnabled
        {
            get { return true; }
        }
        public bool BtnPierceHeightMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnPierceHeightPlusEnabled
        {
            get { return true; }
        }
        public bool BtnPierceHeightPlusState
        {
            get { return false; }
            set { }
        }

        #endregion

        #region Pierce delay

        /// <summary>
        /// Pierce-delay buttons follow the same constant pattern.
        /// </summary>
        public bool BtnPierceDelayMinusEnabled
        {
            get { return true; }
        }
        public bool BtnPierceDelayMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnPierceDelayPlusEnabled
        {
            get { return true; }
        }
        public bool BtnPierceDelayPlusState
        {
            get { return false; }
            set { }
        }

        #endregion

        #region Cutting Height

        /// <summary>
        /// Cutting-height buttons: assignments to State are ignored and its reads return false.
        /// </summary>
        public bool BtnCuttingHeightMinusEnabled
        {
            get { return true; }
        }
        public bool BtnCuttingHeightMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnCuttingHeightPlusEnabled
        {
            get { return true; }
        }
        public bool BtnCuttingHeightPlusState
        {
            get { return false; }
            set { }
        }
        #endregion

        #region Duration arc Transfer

        /// <summary>
        /// Duration arc transfer buttons are fixed the same way, enabled and never in a true state.
        /// </summary>
        public bool BtnDurationArcTransferMinusEnabled
        {
            get { return true; }
        }
        public bool BtnDurationArcTransferMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnDurationArcTransferPlusEnabled
        {
            get { return true; }
        }
        public bool BtnDurationArcTransferPlusState
        {
            get { return false; }
            set { }
        }

        #endregion

        #region rapid height
     
        /// <summary>
        /// Rapid-height buttons use the same constant getters and discarding setters.
        /// </summary>
        public bool BtnRapidHeightMinusEnabled
        {
            get { return true; }
        }
        public bool BtnRapidHeightMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnRapidHeightPlusEnabled
        {
            get { return true; }
        }
        public bool BtnRapidHeightPlusState
        {
            get { return false; }
            set { }
        }


        #endregion

        #region

        /// <summary>
        /// Probe-radius buttons, in a region without a label, follow the same fixed pattern.
        /// </summary>
        public bool BtnProbeRadiusMinusEnabled
        {
            get { return true; }
        }
        public bool BtnProbeRadiusMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnProbeRadiusPlusEnabled
        {
            get { return true; }
        }
        public bool BtnProbeRadiusPlusState
        {
            get { return false; }
            set { }
        }


        #endregion

        #region Nozzle height

        /// <summary>
        /// Nozzle-height buttons are declared in a different order (minus state, plus state, plus
        /// enabled), but the values match the other pairs.
        /// </summary>
        public bool BtnNozzleHeightMinusEnabled
        {
            get { return true; }
        }
        public bool BtnNozzleHeightMinusState
        {
            get { return false; }
            set { }
        }
        public bool BtnNozzleHeightPlusState
        {
            get { return false; }
            set { }
        }
        public bool BtnNozzleHeightPlusEnabled
        {
            get { return true; }
        }


        #endregion

        #region Voltage

        /// <summary>
        /// The voltage region has three button pairs (desired, excess and divider), each enabled,
        /// with a State that reads false.
        /// </summary>
        public bool BtnVoltageDesiredMinusEnabled
        {
            get { return true; }
        }
        public bool BtnVoltageDesiredMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnVoltageDesiredPlusEnabled
        {
            get { return true; }
        }
        public bool BtnVoltageDesiredPlusState
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Excess-voltage buttons: the setter discards the written value, just as it does for the
        /// desired-voltage pair.
        /// </summary>
        public bool BtnVoltageExcessMinusEnabled
        {
            get { return true; }
        }
        public bool BtnVoltageExcessMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnVoltageExcessPlusEnabled
        {
            get { return true; }
        }
        public bool BtnVoltageExcessPlusState
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Divider buttons complete the voltage group with the same constant values.
        /// </summary>
        public bool BtnVoltageDividerMinusEnabled
        {
            get { return true; }
        }
        public bool BtnVoltageDividerMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnVoltageDividerPlusEnabled
        {
            get { return true; }
        }
        public bool BtnVoltageDividerPlusState
        {
            get { return false; }
            set { }
        }

        #endregion

        #region regulation delay

        /// <summary>
        /// Regulation-delay buttons are the last pair; they are enabled and their State reads false
        /// regardless of writes.
        /// </summary>
        public bool BtnRegulationDelayMinusEnabled
        {
            get { return true; }
        }
        public bool BtnRegulationDelayMinusState
        {
            get { return false; }
            set { }
        }


        public bool BtnRegulationDelayPlusEnabled
        {
            get { return true; }
        }
        public bool BtnRegulationDelayPlusState
        {
            get { return false; }
            set { }
        }



        #endregion


        #endregion
    }
}
