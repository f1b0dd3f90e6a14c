/*
 * Exposes six numeric fields of the selected preset to the view, all built on one pattern. Each
 * getter reads the field from SelectedPreset and, when that field's conversion flag is set,
 * converts it from the preset's stored units to the current units in the controls service
 * settings. Each setter does the reverse conversion before storing, so the preset always holds
 * values in its own units. With no selected preset, getters return 0 and setters do nothing. Both
 * unit values are read fresh on every access rather than cached.
 */
namespace BrilaDex.GUI.Plasma.ViewModels
{
    using System;
    using System.Runtime.CompilerServices;

    using GalaSoft.MvvmLight;

    using BrilaDex.GUI.Core;
    using BrilaDex.GUI.Plasma.Models;
    using BrilaDex.GUI.Shared.Enumerations;

    public partial class PresetViewModel : ViewModelBase
    {
        /// <summary>
        /// Cutting height as shown in the view; the stored number on SelectedPreset stays in the
        /// preset's own units, and only the shown number follows the current units.
        /// </summary>
        public double CuttingHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With no selected preset there is nothing to read, so the view sees 0 instead of
                // a null dereference.
                if (this.SelectedPreset == null)
                {
                    return 0;
                }

                // When IsCuttingHeightConverted is false the stored number is shown as is: a
                // stored 3.0 reads back as 3.0 whatever the current units are.
                if (!IsCuttingHeightConverted)
                {
                    return this.SelectedPreset.CuttingHeight;
                }

                DistanceUnits current = this._pmControlsService.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;

                // The direction is from stored to current units; the setter calls ConvertDistance
                // with the two units swapped, so reading then writing goes through both
                // directions.
                return this._pmControlsService.ConvertDistance(
                    stored, current, this.SelectedPreset.CuttingHeight, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.SelectedPreset == null)
                {
                    // A write with no selected preset is dropped silently and raises no
                    // notification.
                    return;
                }

                // The incoming value is kept separately so that, when conversion is on, the
                // converted number can replace it while value itself stays as typed.
                var inner = value;

                if (IsCuttingHeightConverted)
                {
                    DistanceUnits current = this._pmControlsService.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;
                    // The value arrives in the current units and is turned into the preset's
                    // stored units, the opposite of the getter, so the model never holds display
                    // units.
                    inner = this._pmControlsService.ConvertDistance(current, stored, value, false);
                }

                // Writes within MathConstants.DoubleEpsilon of the stored number are ignored. For
                // example, with conversion off and 3.0 stored, setting 3.0 again returns here with
                // no store and no notification. It also stops a read-then-write round trip through
                // two conversions from counting as a change over rounding.
                if (Math.Abs(this.SelectedPreset.CuttingHeight - inner) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.SelectedPreset.CuttingHeight = inner;
                // Only this property's name is raised, so bindings to the other fields are not
                // refreshed by this write.
                this.RaisePropertyChanged(nameof(this.CuttingHeight));
            }
        }

        public double DurationArcTransfer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.SelectedPreset == null)
                {
                    return 0;
                }

                // Same flag check as for cutting height, but governed by
                // IsDurationArcTransferConverted, so each field can be converted or passed through
                // independently.
                if (!IsDurationArcTransferConverted)
                {
                    return this.SelectedPreset.DurationArcTransfer;
                }

                DistanceUnits current = this._pmControlsService.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;

                // The stored value goes through ConvertDistance with the preset's units as source
                // and the current settings units as target, like the other converted fields.
                return this._pmControlsService.ConvertDistance(
                    stored, current, this.SelectedPreset.DurationArcTransfer, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.SelectedPreset == null)
                {
                    return;
                }

                var current = value;

                if (IsDurationArcTransferConverted)
                {
                    DistanceUnits currentUnits = this._pmControlsService.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;
                    // Reverse conversion into the preset's stored units before the comparison, so
                    // the epsilon check compares numbers in the same units.
                    current = this._pmControlsService.ConvertDistance(currentUnits, stored, value, false);
                }

                if (Math.Abs(this.SelectedPreset.DurationArcTransfer - current) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.SelectedPreset.DurationArcTransfer = current;
                // Notifies only after the model has been updated, so a binding that re-reads the
                // getter sees the new value.
                this.RaisePropertyChanged(nameof(this.DurationArcTransfer));
            }
        }

        public double RapidHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.SelectedPreset == null)
                {
                    return 0;
                }

                // When IsRapidHeightConverted is false the getter and setter both pass the number
                // through unchanged, and only the null and epsilon checks apply.
                if (!IsRapidHeightConverted)
                {
                    return this.SelectedPreset.RapidHeight;
                }

                DistanceUnits current = this._pmControlsService.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;

                return this._pmControlsService.ConvertDistance(
                    stored, current, this.SelectedPreset.RapidHeight, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.SelectedPreset == null)
                {
                    return;
                }

                var current = value;

                if (IsRapidHeightConverted)
                {
                    DistanceUnits currentUnits = this._pmControlsService.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;
                    // Converts from the current units back to the preset's units, mirroring the
                    // getter's argument order.
                    current = this._pmControlsService.ConvertDistance(currentUnits, stored, value, false);
                }

                // Compares in stored units; a difference below MathConstants.DoubleEpsilon leaves
                // the preset untouched and raises nothing.
                if (Math.Abs(this.SelectedPreset.RapidHeight - current) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.SelectedPreset.RapidHeight = current;
                this.RaisePropertyChanged(nameof(this.RapidHeight));
            }
        }

        public double ProbeRadius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.SelectedPreset == null)
                {
                    return 0;
                }

                // IsProbeRadiusConverted picks between returning the raw stored radius and
                // converting it to the current units.
                if (!IsProbeRadiusConverted)
                {
                    return this.SelectedPreset.ProbeRadius;
                }

                DistanceUnits current = this._pmControlsService.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;

                return this._pmControlsService.ConvertDistance(
                    stored, current, this.SelectedPreset.ProbeRadius, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.SelectedPreset == null)
                {
                    return;
                }

                var current = value;

                if (IsProbeRadiusConverted)
                {
                    DistanceUnits currentUnits = this._pmControlsService.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;
                    // The converted number replaces the typed one only when the flag is on;
                    // otherwise the typed value is stored directly.
                    current = this._pmControlsService.ConvertDistance(currentUnits, stored, value, false);
                }

                if (Math.Abs(this.SelectedPreset.ProbeRadius - current) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.SelectedPreset.ProbeRadius = current;
                // Raised only after an actual change, so repeated identical writes produce no
                // notifications.
                this.RaisePropertyChanged(nameof(this.ProbeRadius));
            }
        }

        public double NozzleHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.SelectedPreset == null)
                {
                    return 0;
                }

                // IsNozzleHeightConverted decides whether the nozzle height is shown in stored or
                // current units.
                if (!IsNozzleHeightConverted)
                {
                    return this.SelectedPreset.NozzleHeight;
                }

                DistanceUnits current = this._pmControlsService.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;

                return this._pmControlsService.ConvertDistance(
                    stored, current, this.SelectedPreset.NozzleHeight, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.SelectedPreset == null)
                {
                    return;
                }

                var current = value;

                if (IsNozzleHeightConverted)
                {
                    DistanceUnits currentUnits = this._pmControlsService.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;
                    current = this._pmControlsService.ConvertDistance(currentUnits, stored, value, false);
                }

                // Same epsilon guard as the other setters, applied after conversion so both sides
                // are in the preset's units.
                if (Math.Abs(this.SelectedPreset.NozzleHeight - current) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.SelectedPreset.NozzleHeight = current;
                this.RaisePropertyChanged(nameof(this.NozzleHeight));
            }
        }

        public double VoltageDesired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.SelectedPreset == null)
                {
                    return 0;
                }

                // IsVoltageDesiredConverted switches this value between pass-through and the same
                // ConvertDistance path used for the height fields.
                if (!IsVoltageDesiredConverted)
                {
                    return this.SelectedPreset.VoltageDesired;
                }

                DistanceUnits current = this._pmControlsService.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;

                return this._pmControlsService.ConvertDistance(
                    stored, current, this.SelectedPreset.VoltageDesired, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.SelectedPreset == null)
                {
                    return;
                }

                var current = value;

                if (IsVoltageDesiredConverted)
                {
                    DistanceUnits currentUnits = this._pmControlsService.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.SelectedPreset.Units.DistanceUnits;
                    // When the flag is set, the value goes through ConvertDistance from the
                    // current units to the stored units, exactly as in the other setters.
                    current = this._pmControlsService.ConvertDistance(currentUnits, stored, value, false);
                }

                if (Math.Abs(this.SelectedPreset.VoltageDesired - current) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.SelectedPreset.VoltageDesired = current;
                // Notifies bindings of VoltageDesired once the preset holds the new value.
                this.RaisePropertyChanged(nameof(this.VoltageDesired));
            }
        }
    }
}
