using System;
using System.Text;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.Core;
using BrilaDex.GUI.Shared;
using BrilaDex.Core.Model;

namespace BrilaDex.GUI.Oxyfuel.ViewModels {
    public partial class OxyfuelPresetViewModel : ViewModelBase {

        public double RapidHeight {
            get {
                if (_Preset == null)
                    return 0;

                if (!RapidHeightUnit.IsDistance)
                    return _Preset.RapidHeight;

                var units = _PmControls.DisplayUnits;
                var presetUnits = _Preset.UnitsEnum;
                return OxyfuelConverter.Convert(_PmControls, presetUnits, units, _Preset.RapidHeight, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (RapidHeightUnit.IsDistance) {
                    var units = _PmControls.DisplayUnits;
                    var presetUnits = _Preset.UnitsEnum;
                    newVal = OxyfuelConverter.Convert(_PmControls, units, presetUnits, value, false);
                } else {
                    newVal = value;
                }

                if (Math.Abs(_Preset.RapidHeight - newVal) < Tolerance)
                    return;

                _Preset.RapidHeight = newVal;
                RaisePropertyChanged(() => RapidHeight);
            }
        }

        public double ProbeRadius {
            get {
                if (_Preset == null)
                    return 0;

                if (!ProbeRadiusUnit.IsDistance)
                    return _Preset.ProbeRadius;

                var units = _PmControls.DisplayUnits;
                var presetUnits = _Preset.UnitsEnum;
                return OxyfuelConverter.Convert(_PmControls, presetUnits, units, _Preset.ProbeRadius, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (ProbeRadiusUnit.IsDistance) {
                    var units = _PmControls.DisplayUnits;
                    var presetUnits = _Preset.UnitsEnum;
                    newVal = OxyfuelConverter.Convert(_PmControls, units, presetUnits, value, false);

                } else {
                    newVal = value;
                }

                if (Math.Abs(_Preset.ProbeRadius - newVal) < Tolerance)
                    return;

                _Preset.ProbeRadius = newVal;
                RaisePropertyChanged(() => ProbeRadius);
            }
        }

        public double NozzleHeight {
            get {
                if ((_Preset == null))
                    return 0;

                if (!NozzleHeightUnit.IsDistance)
                    return _Preset.NozzleHeight;

                var units = _PmControls.DisplayUnits;
                var presetUnits = _Preset.UnitsEnum;
                return OxyfuelConverter.Convert(_PmControls, presetUnits, units, _Preset.NozzleHeight, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (NozzleHeightUnit.IsDistance) {
                    var units = _PmControls.DisplayUnits;
                    var presetUnits = _Preset.UnitsEnum;
                    newVal = OxyfuelConverter.Convert(_PmControls, units, presetUnits, value, false);
                } else {
                    newVal = value;
                }

                if (Math.Abs(_Preset.NozzleHeight - newVal) < Tolerance)
                    return;

                _Preset.NozzleHeight = newVal;
                RaisePropertyChanged(() => NozzleHeight);
            }
        }

        public double RegDelay {
            get {
                if ((_Preset == null))
                    return 0;

                if (!RegDelayUnit.IsDistance)
                    return _Preset.RegDelay;

                var units = _PmControls.DisplayUnits;
                var presetUnits = _Preset.UnitsEnum;
                return OxyfuelConverter.Convert(_PmControls, presetUnits, units, _Preset.RegDelay, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (RegDelayUnit.IsDistance) {
                    var units = _PmControls.DisplayUnits;
                    var presetUnits = _Preset.UnitsEnum;
                    newVal = OxyfuelConverter.Convert(_PmControls, units, presetUnits, value, false);
                } else {
                    newVal = value;
                }

                if (Math.Abs(_Preset.RegDelay - newVal) < Tolerance)
                    return;

                _Preset.RegDelay = newVal;
                RaisePropertyChanged(() => RegDelay);
            }
        }

        public double RegSpeed {
            get {
                if ((_Preset == null))
                    return 0;

                if (!RegSpeedUnit.IsDistance)
                    return _Preset.RegSpeed;

                var units = _PmControls.DisplayUnits;
                var presetUnits = _Preset.UnitsEnum;
                return OxyfuelConverter.Convert(_PmControls, presetUnits, units, _Preset.RegSpeed, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (RegSpeedUnit.IsDistance) {
                    var units = _PmControls.DisplayUnits;
                    var presetUnits = _Preset.UnitsEnum;
                    newVal = OxyfuelConverter.Convert(_PmControls, units, presetUnits, value, false);
                } else {
                    newVal = value;
                }

                if (Math.Abs(_Preset.RegSpeed - newVal) < Tolerance)
                    return;

                _Preset.RegSpeed = newVal;
                RaisePropertyChanged(() => RegSpeed);
            }
        }


        public double PipeDiameter {
            get {
                if ((_Preset == null))
                    return 0;

                if (!PipeDiameterUnit.IsDistance)
                    return _Preset.PipeDiameter;

                var units = _PmControls.DisplayUnits;
                var presetUnits = _Preset.UnitsEnum;
                return OxyfuelConverter.Convert(_PmControls, presetUnits, units, _Preset.PipeDiameter, false);
            }
            set {
                if (_Preset == null)
                    return;

                double newVal;
                if (PipeDiameterUnit.IsDistance) {
                    var units = _PmControls.DisplayUnits;
                    var presetUnits = _Preset.UnitsEnum;
                    newVal = OxyfuelConverter.Convert(_PmControls, units, presetUnits, value, false);
                } else {
                    newVal = value;
                }

                if (Math.Abs(_Preset.PipeDiameter - newVal) < Tolerance)
                    return;

                _Preset.PipeDiameter = newVal;
                RaisePropertyChanged(() => PipeDiameter);
            }
        }
    }
}
