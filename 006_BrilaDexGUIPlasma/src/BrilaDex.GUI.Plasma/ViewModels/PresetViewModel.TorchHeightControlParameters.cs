/*
 * Each of the six double properties of the partial view model reads and writes one field of the
 * selected preset. Every getter and setter first checks whether the property's unit resource
 * string names a distance unit. If it does, the getter converts from the preset's distance units
 * to the display units in the controls' settings, and the setter converts back the other way.
 * Otherwise the raw stored value passes through unchanged. Setters write only when the stored
 * value actually moves by at least PmHelper.Epsilon, and then raise PropertyChanged for that one
 * property.
 */
using System;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Plasma.ViewModels
{
    /// <summary>
    /// <para>View model exposing the torch height control values of a preset in the selected units.</para>
    /// </summary>
    public partial class PresetViewModel : ViewModelBase
    {
        /// <summary>
        /// Evaluated on every access, so each use builds a new PresetControls around pmControls, or
        /// yields null when pmControls is null. A getter that converts touches it twice and so
        /// builds two wrappers. Code that caches it must keep this per-access view of pmControls.
        /// </summary>
        PresetControls _pmControls => pmControls == null ? null : new PresetControls(pmControls);
        
        // ReSharper disable InconsistentNaming
        Preset _preset => SelectedPreset;
        // ReSharper restore InconsistentNaming

        #region Properties

        public double VoltageExcess
        {
            // Returns 0 with no selected preset. The conversion branch reads display settings
            // through _pmControls, so it relies on pmControls being set whenever the unit resource
            // counts as a distance unit.
            get
            {
                // The unit is taken from a resource string, so whether conversion happens depends
                // on that string's content as judged by PmHelper.IsDistanceUnit, not on the
                // property itself.
                string unit = Resources.UnitVoltage;
                if (_preset == null)
                    return 0;
                if (!PmHelper.IsDistanceUnit(unit))
                    return _preset.VoltageExcess;
                DistanceUnits selectedUnits = _pmControls.Settings.Display.DistanceUnits;
                DistanceUnits presetUnits = _preset.Settings.DistanceUnits;
                double value = _preset.VoltageExcess;
                // Direction is preset units to display units, the reverse of the setter, so a
                // value shown and then written back returns to the preset's own units.
                return PmHelper.ConvertDistance(_pmControls, presetUnits, selectedUnits, value, false);
            }
            // A missing preset makes assignment a silent no-op with no notification, so bound
            // controls keep whatever value the user typed.
            set
            {
                string unit = Resources.UnitVoltage;
                if (_preset == null)
                    return;
                double voltageExcess = value;
                if (PmHelper.IsDistanceUnit(unit))
                    voltageExcess = PmHelper.ConvertDistance(_pmControls, _pmControls.Settings.Display.DistanceUnits, _preset.Settings.DistanceUnits, value, false);
                // Avoid numerical errors going back and forth between units
                if (Math.Abs(_preset.VoltageExcess - voltageExcess) < PmHelper.Epsilon)
                    return;
                // Stored in the preset's units. The display-unit value the caller passed is never
                // kept, so the getter must convert again on the next read.
                _preset.VoltageExcess = voltageExcess;
                // The name string must match the property name exactly, or bindings will not
                // refresh.
                RaisePropertyChanged("VoltageExcess");
            }
        }

        /// <summary>
        /// Same pattern as VoltageExcess and uses the same voltage unit resource, so both either
        /// convert together or pass through together.
        /// </summary>
        public double VoltageDivider
        {
            get
            { 
                string unit = Resources.UnitVoltage;
                if (_preset == null)
                    return 0;
                if (!PmHelper.IsDistanceUnit(unit))
                    return _preset.VoltageDivider;
                DistanceUnits selectedUnits = _pmControls.Settings.Display.DistanceUnits;
                DistanceUnits presetUnits = _preset.Settings.DistanceUnits;
                double value = _preset.VoltageDivider;
                return PmHelper.ConvertDistance(_pmControls, presetUnits, selectedUnits, value, false);
            }
            set
            {
                string unit = Resources.UnitVoltage;
                if (_preset == null)
                    return;
                double voltageDivider = value;
                if (PmHelper.IsDistanceUnit(unit))
                    voltageDivider = PmHelper.ConvertDistance(_pmControls, _pmControls.Settings.Display.DistanceUnits, _preset.Settings.DistanceUnits, value, false);
                // Avoid numerical errors going back and forth between units
                var same = Math.Abs(_preset.VoltageDivider - voltageDivider) < PmHelper.Epsilon;
                // For example, if the stored value is 2.0 and the round trip gives 2.0 plus a tiny
                // rounding residue smaller than Epsilon, nothing is written and no PropertyChanged
                // fires. This keeps a binding from echoing its own value back as a change.
                if (same) 
                    return;
                _preset.VoltageDivider = voltageDivider;
                RaisePropertyChanged("VoltageDivider");
            }
        }

        /// <summary>
        /// Uses the signal-delay unit resource rather than the voltage one, so it can convert
        /// independently of the two voltage properties.
        /// </summary>
        public double RegulationDelay
        {
            get
            {
                string unitName = Resources.UnitVoltageSignalDelay;

                if (_preset == null)
                    return 0;
                if (!PmHelper.IsDistanceUnit(unitName))
                    return _preset.RegulationDelay;
                DistanceUnits selectedUnits = _pmControls.Settings.Display.DistanceUnits;
                DistanceUnits presetUnits = _preset.Settings.DistanceUnits;
                double value = _preset.RegulationDelay;
                return PmHelper.ConvertDistance(_pmControls, presetUnits, selectedUnits, value, false);
            }
            set
            {
                string unitName = Resources.UnitVoltageSignalDelay;
                if (_preset == null)
                    return;
                double regDelay = value;
                if (PmHelper.IsDistanceUnit(unitName))
                    regDelay = PmHelper.ConvertDistance(_pmControls, _pmControls.Settings.Display.DistanceUnits, _preset.Settings.DistanceUnits, value, false);
                // Avoid numerical errors going back and forth between units
                if (Math.Abs(_preset.RegulationDelay - regDelay) < PmHelper.Epsilon)
                    return;
                _preset.RegulationDelay = regDelay;
                RaisePropertyChanged("RegulationDelay");
            }
        }

        /// <summary>
        /// Its unit comes from its own resource string, so a change to that string alone switches
        /// this property between converting and passing through raw values.
        /// </summary>
        public double SmartBurnHeight
        {
            get
            {
                string unitName = Resources.UnitUnitFollowerSmartBurnHeight;

                if (_preset == null)
                    return 0;
                if (!PmHelper.IsDistanceUnit(unitName))
                    return _preset.SmartBurnHeight;
                DistanceUnits selectedUnits = _pmControls.Settings.Display.DistanceUnits;
                DistanceUnits presetUnits = _preset.Settings.DistanceUnits;
                double value = _preset.SmartBurnHeight;
                return PmHelper.ConvertDistance(_pmControls, presetUnits, selectedUnits, value, false);
            }
            set
            {
                string unitName = Resources.UnitUnitFollowerSmartBurnHeight;
                if (_preset == null)
                    return;
                double burnHeight = value;
                if (PmHelper.IsDistanceUnit(unitName))
                    burnHeight = PmHelper.ConvertDistance(_pmControls, _pmControls.Settings.Display.DistanceUnits, _preset.Settings.DistanceUnits, value, false);
                // Avoid numerical errors going back and forth between units
                var same = Math.Abs(_preset.SmartBurnHeight - burnHeight) < PmHelper.Epsilon;
                if (same)
                    return;
                _preset.SmartBurnHeight = burnHeight;
                RaisePropertyChanged("SmartBurnHeight");
            }
        }

        /// <summary>
        /// <para>Unit-dependent property.</para>
        /// </summary>
        public double RegulationSpeed
        {
            // Speed shares one unit resource with RegulationSpeedMin, so both are always
            // converted, or left raw, consistently with each other.
            get
            {
                string unit = Resources.UnitSpeed;

                if (_preset == null)
                    return 0;
                if (!PmHelper.IsDistanceUnit(unit))
                    return _preset.RegulationSpeed;
                DistanceUnits selectedUnits = _pmControls.Settings.Display.DistanceUnits;
                DistanceUnits presetUnits = _preset.Settings.DistanceUnits;
                double value = _preset.RegulationSpeed;
                return PmHelper.ConvertDistance(_pmControls, presetUnits, selectedUnits, value, false);

            }
            set
            {
                string unit = Resources.UnitSpeed;
                if (_preset == null)
                    return;
                double regSpeed = value;
                // When the unit is not a distance unit, value is compared and stored as entered,
                // with no unit change.
                if (PmHelper.IsDistanceUnit(unit))
                    regSpeed = PmHelper.ConvertDistance(_pmControls, _pmControls.Settings.Display.DistanceUnits, _preset.Settings.DistanceUnits, value, false);
                // Avoid numerical errors going back and forth between units
                var same = Math.Abs(_preset.RegulationSpeed - regSpeed) < PmHelper.Epsilon;
                if (same)
                    return;
                _preset.RegulationSpeed = regSpeed;
                RaisePropertyChanged("RegulationSpeed");
            }
        }

        /// <summary>
        /// Minimum counterpart of RegulationSpeed. Nothing here enforces any ordering between the
        /// two speeds.
        /// </summary>
        public double RegulationSpeedMin
        {
            get
            {
                string unitName = Resources.UnitSpeed;
                if (_preset == null)
                    return 0;
                if (!PmHelper.IsDistanceUnit(unitName))
                    return _preset.RegulationSpeedMin;
                DistanceUnits selectedUnits = _pmControls.Settings.Display.DistanceUnits;
                DistanceUnits presetUnits = _preset.Settings.DistanceUnits;
                double value = _preset.RegulationSpeedMin;
                return PmHelper.ConvertDistance(_pmControls, presetUnits, selectedUnits, value, false);

            }
            set
            {
                // Holds the same resource as the getter's unitName, so reading and writing decide
                // on conversion identically.
                string unit = Resources.UnitSpeed;
                if (_preset == null)
                    return;
                double regSpeedMin = value;
                if (PmHelper.IsDistanceUnit(unit))
                    regSpeedMin = PmHelper.ConvertDistance(_pmControls, _pmControls.Settings.Display.DistanceUnits, _preset.Settings.DistanceUnits, value, false);
                // Avoid errors going back and forth between units 
                var same = Math.Abs(_preset.RegulationSpeedMin - regSpeedMin) < PmHelper.Epsilon;
                if (same)
                    return;

                // Only reached after the epsilon check, so the preset field changes only on a real
                // difference in preset units.
                _preset.RegulationSpeedMin = regSpeedMin;
                RaisePropertyChanged("RegulationSpeedMin");
            }
        }
        #endregion
    }
}
