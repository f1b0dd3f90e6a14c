/*
 * Turns one ConfigAxis into a "ConfigAxis" XML element, with one attribute per axis setting.
 * Distance-based values are passed through MainViewModel.Instance.ConvertControlValue with this
 * class's CurrentDistanceUnit and AxisEditingSettingsUnitMeasure before they are written.
 * Velocities are divided by 60 before conversion. StepsPerUnit is converted with isMultiplier set
 * to true. ID, name and the enable flags are written unconverted.
 */
using System;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.ViewModels;
using System.Xml.Linq;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Models.Sawyer;

namespace BrilaDex.GUI.XmlConfiguration
{
    public partial class XmlConfig
    {
        /// <summary>
        /// Reads the two unit settings from the shared XmlConfig instance, so its output changes
        /// whenever those settings change.
        /// </summary>
        XElement GetConfigAxis(ConfigAxis axis)
        {
            // For HomeVelocityForward, the converted value is negated only when the axis
            // IsNegative and the raw value's magnitude exceeds
            // SharedConstants.DoubleValueDifference, so near-zero speeds keep their sign. For
            // example, 600 with IsNegative becomes 600/60 = 10, is converted, and is then written
            // negated.
            return new XElement("ConfigAxis",
                new XAttribute("ID", axis.ID),
                new XAttribute("IsEnabled", axis.IsEnabled),
                new XAttribute("AxisName", axis.AxisName),
                new XAttribute("Acceleration", MainViewModel.Instance.ConvertControlValue(CurrentDistanceUnit, AxisEditingSettingsUnitMeasure, axis.Acceleration, isMultiplier: false)),
                new XAttribute("Velocity", MainViewModel.Instance.ConvertControlValue(CurrentDistanceUnit, AxisEditingSettingsUnitMeasure, axis.Velocity / 60.0, isMultiplier: false)),
                new XAttribute("StepsPerUnit", MainViewModel.Instance.ConvertControlValue(CurrentDistanceUnit, AxisEditingSettingsUnitMeasure, axis.StepsPerUnit, isMultiplier: true)),
                new XAttribute("SoftLimitLow", MainViewModel.Instance.ConvertControlValue(CurrentDistanceUnit, AxisEditingSettingsUnitMeasure, axis.SoftLimitLow, isMultiplier: false)),
                new XAttribute("SoftLimitHigh", MainViewModel.Instance.ConvertControlValue(CurrentDistanceUnit, AxisEditingSettingsUnitMeasure, axis.SoftLimitHigh, isMultiplier: false)),
                new XAttribute("SoftLimitEnabled", axis.SoftLimitsEnabled),
                new XAttribute("HomePosition", MainViewModel.Instance.ConvertControlValue(CurrentDistanceUnit, AxisEditingSettingsUnitMeasure, axis.HomePosition, isMultiplier: false)),
                new XAttribute("HomeVelocityForward", axis.IsNegative && Math.Abs(axis.HomeVelocityForward) > SharedConstants.DoubleValueDifference ? -MainViewModel.Instance.ConvertControlValue(CurrentDistanceUnit, AxisEditingSettingsUnitMeasure, axis.HomeVelocityForward / 60.0, isMultiplier: false) : MainViewModel.Instance.ConvertControlValue(CurrentDistanceUnit, AxisEditingSettingsUnitMeasure, axis.HomeVelocityForward / 60.0, isMultiplier: false)),
                new XAttribute("HomeVelocityBackward", MainViewModel.Instance.ConvertControlValue(CurrentDistanceUnit, AxisEditingSettingsUnitMeasure, axis.HomeVelocityBackward / 60.0, isMultiplier: false)),
                new XAttribute("HomingMoveAwayDist", MainViewModel.Instance.ConvertControlValue(CurrentDistanceUnit, AxisEditingSettingsUnitMeasure, axis.HomingMoveAwayDist, isMultiplier: false)));
        }
    }
}
