/*
 * Exposes six numeric fields of the wrapped preset to the view, converting each between the
 * distance units in the preset's metadata and the distance units in the client system settings
 * when the matching PMID entry says conversion is necessary. Getters convert from preset units to
 * display units. Setters convert the other way, so the preset always stores values in its own
 * metadata units. A setter skips writes that differ from the stored value by less than Tolerance
 * and otherwise raises PropertyChanged. With no preset loaded, getters return 0 and setters do
 * nothing.
 */
using System;
using System.Text;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Oxyfuel.ViewModels {
    public partial class OxyfuelPresetViewModel : ViewModelBase {

        /// <summary>
        /// Rapid height shown in client distance units. Its pattern of null guard, optional
        /// conversion, tolerance check and notification is repeated by every property below.
        /// </summary>
        public double RapidHeight {
            get {
                // With no preset bound, the view reads 0 rather than failing on a null reference.
                if (_Preset == null)
                    return 0;

                // When the parameter needs no conversion, the stored number is passed through
                // unchanged.
                if (!PMID.OxyRapidHeightID.UnitConversionNecessary)
                    return _Preset.RapidHeight;

                var units = _PmControls.ClientSettings.System.DistanceUnits;
                var presetUnits = _Preset.Metadata.DistanceUnits;
                // Converts from preset units to client units. The setter passes the same two unit
                // arguments in swapped order to undo this.
                return _PmControls.ConvertControlValue(presetUnits, units, _Preset.RapidHeight, false);
            }
            set {
                // Edits made before a preset exists are dropped silently and raise no
                // notification.
                if (_Preset == null)
                    return;

                double newVal;
                if (PMID.OxyRapidHeightID.UnitConversionNecessary) {
                    var units = _PmControls.ClientSettings.System.DistanceUnits;
                    var presetUnits = _Preset.Metadata.DistanceUnits;
                    // Converts back to the preset's own units, so the comparison and the stored
                    // value below both use preset units.
                    newVal = _PmControls.ConvertControlValue(units, presetUnits, value, false);
                } else {
                    newVal = value;
                }

                // The comparison is made after converting back. A value that only drifts by less
                // than Tolerance on the round trip through conversion, for example one the view
                // echoes back after reading it, changes nothing and raises no event.
                if (Math.Abs(_Preset.RapidHeight - newVal) < Tolerance)
                    return;

                _Preset.RapidHeight = newVal;
                // Notification comes only after the preset is updated, so a view that reads back
                // through the getter gets the new value in display units.
                RaisePropertyChanged(() => RapidHeight);
            }
        }

        /// <summary>
        /// Probe radius, converted according to the flag on PMID.OxyProbeRadiusID.
        /// </summary>
        public double ProbeRadius {
            get {
                if (_Preset == null)
                    return 0;

                if (!PMID.OxyProbeRadiusID.UnitConversionNecessary)
                    return _Preset.ProbeRadius;

                var units = _PmControls.ClientSettings.System.DistanceUnits;
                var presetUnits = _Preset.Metadata.DistanceUnits;
                return _PmControls.ConvertControlValue(presetUnits, units, _Preset.ProbeRadius, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (PMID.OxyProbeRadiusID.UnitConversionNecessary) {
                    var units = _PmControls.ClientSettings.System.DistanceUnits;
                    var presetUnits = _Preset.Metadata.DistanceUnits;
                    newVal = _PmControls.ConvertControlValue(units, presetUnits, value, false);

                } else {
                    newVal = value;
                }

                // The stored radius and the converted input are both in preset units at this
                // point.
                if (Math.Abs(_Preset.ProbeRadius - newVal) < Tolerance)
                    return;

                _Preset.ProbeRadius = newVal;
                RaisePropertyChanged(() => ProbeRadius);
            }
        }

        /// <summary>
        /// Nozzle height, converted according to the flag on PMID.OxyNozzleHeightID.
        /// </summary>
        public double NozzleHeight {
            get {
                if ((_Preset == null))
                    return 0;

                if (!PMID.OxyNozzleHeightID.UnitConversionNecessary)
                    return _Preset.NozzleHeight;

                var units = _PmControls.ClientSettings.System.DistanceUnits;
                var presetUnits = _Preset.Metadata.DistanceUnits;
                return _PmControls.ConvertControlValue(presetUnits, units, _Preset.NozzleHeight, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (PMID.OxyNozzleHeightID.UnitConversionNecessary) {
                    var units = _PmControls.ClientSettings.System.DistanceUnits;
                    var presetUnits = _Preset.Metadata.DistanceUnits;
                    newVal = _PmControls.ConvertControlValue(units, presetUnits, value, false);
                } else {
                    newVal = value;
                }

                // Sub-tolerance edits leave the stored height untouched.
                if (Math.Abs(_Preset.NozzleHeight - newVal) < Tolerance)
                    return;

                _Preset.NozzleHeight = newVal;
                RaisePropertyChanged(() => NozzleHeight);
            }
        }

        /// <summary>
        /// Regulation delay. Like the length properties, it is converted with the DistanceUnits
        /// settings when its PMID flag asks for conversion.
        /// </summary>
        public double RegDelay {
            get {
                if ((_Preset == null))
                    return 0;

                if (!PMID.OxyRegDelayID.UnitConversionNecessary)
                    return _Preset.RegDelay;

                var units = _PmControls.ClientSettings.System.DistanceUnits;
                var presetUnits = _Preset.Metadata.DistanceUnits;
                // Converts with the same distance unit pair as the heights above.
                return _PmControls.ConvertControlValue(presetUnits, units, _Preset.RegDelay, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (PMID.OxyRegDelayID.UnitConversionNecessary) {
                    var units = _PmControls.ClientSettings.System.DistanceUnits;
                    var presetUnits = _Preset.Metadata.DistanceUnits;
                    newVal = _PmControls.ConvertControlValue(units, presetUnits, value, false);
                } else {
                    newVal = value;
                }

                // Sub-tolerance edits leave the stored delay untouched.
                if (Math.Abs(_Preset.RegDelay - newVal) < Tolerance)
                    return;

                _Preset.RegDelay = newVal;
                RaisePropertyChanged(() => RegDelay);
            }
        }

        /// <summary>
        /// Regulation speed, converted with the DistanceUnits settings when PMID.OxyRegSpeedID asks
        /// for it.
        /// </summary>
        public double RegSpeed {
            get {
                if ((_Preset == null))
                    return 0;

                if (!PMID.OxyRegSpeedID.UnitConversionNecessary)
                    return _Preset.RegSpeed;

                var units = _PmControls.ClientSettings.System.DistanceUnits;
                var presetUnits = _Preset.Metadata.DistanceUnits;
                return _PmControls.ConvertControlValue(presetUnits, units, _Preset.RegSpeed, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (PMID.OxyRegSpeedID.UnitConversionNecessary) {
                    var units = _PmControls.ClientSettings.System.DistanceUnits;
                    var presetUnits = _Preset.Metadata.DistanceUnits;
                    newVal = _PmControls.ConvertControlValue(units, presetUnits, value, false);
                } else {
                    newVal = value;
                }

                // Sub-tolerance edits leave the stored speed untouched.
                if (Math.Abs(_Preset.RegSpeed - newVal) < Tolerance)
                    return;

                _Preset.RegSpeed = newVal;
                RaisePropertyChanged(() => RegSpeed);
            }
        }


        /// <summary>
        /// Pipe diameter. Its conversion flag comes from PMID.PipeDiameterID, which has no Oxy
        /// prefix, unlike the flags for the other five properties.
        /// </summary>
        public double PipeDiameter {
            get {
                if ((_Preset == null))
                    return 0;

                if (!PMID.PipeDiameterID.UnitConversionNecessary)
                    return _Preset.PipeDiameter;

                var units = _PmControls.ClientSettings.System.DistanceUnits;
                var presetUnits = _Preset.Metadata.DistanceUnits;
                return _PmControls.ConvertControlValue(presetUnits, units, _Preset.PipeDiameter, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (PMID.PipeDiameterID.UnitConversionNecessary) {
                    var units = _PmControls.ClientSettings.System.DistanceUnits;
                    var presetUnits = _Preset.Metadata.DistanceUnits;
                    newVal = _PmControls.ConvertControlValue(units, presetUnits, value, false);
                } else {
                    newVal = value;
                }

                // Sub-tolerance edits leave the stored diameter untouched.
                if (Math.Abs(_Preset.PipeDiameter - newVal) < Tolerance)
                    return;

                _Preset.PipeDiameter = newVal;
                // Raises the notification for PipeDiameter only. No other property's notification
                // is raised.
                RaisePropertyChanged(() => PipeDiameter);
            }
        }
    }
}
