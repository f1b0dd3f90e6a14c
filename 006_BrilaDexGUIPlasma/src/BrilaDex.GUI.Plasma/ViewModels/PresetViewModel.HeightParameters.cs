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
        public double CuttingHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return 0;
                }

                if (!IsCuttingHeightConverted)
                {
                    return this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CuttingHeight;
                }

                DistanceUnits current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;

                return this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(
                    stored, current, this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CuttingHeight, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }

                var inner = value;

                if (IsCuttingHeightConverted)
                {
                    DistanceUnits current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;
                    inner = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(current, stored, value, false);
                }

                if (Math.Abs(this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CuttingHeight - inner) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CuttingHeight = inner;
                this.RaisePropertyChanged(nameof(this.CuttingHeight));
            }
        }

        public double DurationArcTransfer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return 0;
                }

                if (!IsDurationArcTransferConverted)
                {
                    return this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.DurationArcTransfer;
                }

                DistanceUnits current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;

                return this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(
                    stored, current, this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.DurationArcTransfer, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }

                var current = value;

                if (IsDurationArcTransferConverted)
                {
                    DistanceUnits currentUnits = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;
                    current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(currentUnits, stored, value, false);
                }

                if (Math.Abs(this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.DurationArcTransfer - current) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.DurationArcTransfer = current;
                this.RaisePropertyChanged(nameof(this.DurationArcTransfer));
            }
        }

        public double RapidHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return 0;
                }

                if (!IsRapidHeightConverted)
                {
                    return this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.RapidHeight;
                }

                DistanceUnits current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;

                return this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(
                    stored, current, this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.RapidHeight, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }

                var current = value;

                if (IsRapidHeightConverted)
                {
                    DistanceUnits currentUnits = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;
                    current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(currentUnits, stored, value, false);
                }

                if (Math.Abs(this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.RapidHeight - current) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.RapidHeight = current;
                this.RaisePropertyChanged(nameof(this.RapidHeight));
            }
        }

        public double ProbeRadius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return 0;
                }

                if (!IsProbeRadiusConverted)
                {
                    return this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.ProbeRadius;
                }

                DistanceUnits current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;

                return this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(
                    stored, current, this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.ProbeRadius, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }

                var current = value;

                if (IsProbeRadiusConverted)
                {
                    DistanceUnits currentUnits = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;
                    current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(currentUnits, stored, value, false);
                }

                if (Math.Abs(this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.ProbeRadius - current) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.ProbeRadius = current;
                this.RaisePropertyChanged(nameof(this.ProbeRadius));
            }
        }

        public double NozzleHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return 0;
                }

                if (!IsNozzleHeightConverted)
                {
                    return this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.NozzleHeight;
                }

                DistanceUnits current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;

                return this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(
                    stored, current, this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.NozzleHeight, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }

                var current = value;

                if (IsNozzleHeightConverted)
                {
                    DistanceUnits currentUnits = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;
                    current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(currentUnits, stored, value, false);
                }

                if (Math.Abs(this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.NozzleHeight - current) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.NozzleHeight = current;
                this.RaisePropertyChanged(nameof(this.NozzleHeight));
            }
        }

        public double VoltageDesired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return 0;
                }

                if (!IsVoltageDesiredConverted)
                {
                    return this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.VoltageDesired;
                }

                DistanceUnits current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;

                return this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(
                    stored, current, this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.VoltageDesired, false);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }

                var current = value;

                if (IsVoltageDesiredConverted)
                {
                    DistanceUnits currentUnits = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Settings.Units.CurrentUnits;
                    DistanceUnits stored = this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Units.DistanceUnits;
                    current = this.BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertDistance(currentUnits, stored, value, false);
                }

                if (Math.Abs(this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.VoltageDesired - current) < MathConstants.DoubleEpsilon)
                {
                    return;
                }

                this.LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.VoltageDesired = current;
                this.RaisePropertyChanged(nameof(this.VoltageDesired));
            }
        }
    }
}
