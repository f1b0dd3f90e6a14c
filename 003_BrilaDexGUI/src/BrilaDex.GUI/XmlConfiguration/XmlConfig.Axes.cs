/*
 * Reads one axis definition out of an XML element into a ConfigAxis and collects a message for
 * each required field that is missing or unreadable, and also turns a server configuration into
 * XML text. Every distance-based value is converted from _outDistanceUnits into the distance units
 * in the client's system settings before it is stored. The partial class shares _pmControls,
 * _outDistanceUnits, delta and the ParseBool and ParseDouble helpers across its files.
 */
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BrilaDex.GUI.XmlConfiguration {
    public partial class XmlConfig {
        /// <summary>
        /// Returns null only for a null element. Otherwise it always returns the axis together with
        /// its message list, even when some fields failed, and those fields keep their ConfigAxis
        /// defaults.
        /// </summary>
        private XmlConfigResult ParseAxisElement(XElement element) {
            var strings = default(List<string>);
            var axis = default(ConfigAxis);
            int id;
            var distanceUnits = default(DistanceUnits);
            double valueDouble;
            double valueInUnits;
            double velocity;
            double homeVelocityForward;
            double homeVelocityBackward;
            double moveAwayDist;

            if(element == null) {
                return null;
            }

            strings = new List<string>();

            //Build the axis from the given element using each element's child elements to create an axis
            axis = new ConfigAxis();

            // The explicit string cast of a missing XElement yields null, so a missing AxisLetter
            // leaves the name null.
            axis.AxisName = (string)element.Element("AxisLetter");

            // TryParse fails on a null or non-numeric Id, so the ID stays at its default and a
            // message is added.
            if(!int.TryParse((string)element.Element("Id"), out id)) {
                strings.Add(PMStrings.LoadingAxisIdError(axis.AxisName));
            }
            else {
                axis.ID = id;
            }

            axis.IsEnabled = ParseBool((string)element.Element("IsEnabledString"),
                                        true);

            // The target units are read once here and are the destination of every
            // ConvertControlValue call below.
            distanceUnits = _pmControls.ClientSettings.System.DistanceUnits;

            valueDouble = ParseDouble((string)element.Element("Acceleration"), PMConstants.DoubleDefaultValue);

            // PMConstants.DoubleDefaultValue serves as the missing-value marker: a parsed value
            // within delta of it counts as absent and produces a message instead of an assignment.
            if(Math.Abs(valueDouble - PMConstants.DoubleDefaultValue) > delta) {
                valueInUnits = _pmControls.ConvertControlValue(_outDistanceUnits, distanceUnits, valueDouble, false);
                axis.Acceleration = valueInUnits;
            }
            else {
                strings.Add(PMStrings.LoadAcceleration(axis.AxisName));
            }

            valueDouble = ParseDouble((string)element.Element("Velocity"), PMConstants.DoubleDefaultValue);

            if(Math.Abs(valueDouble - PMConstants.DoubleDefaultValue) > delta) {
                velocity = _pmControls.ConvertControlValue(_outDistanceUnits, distanceUnits, valueDouble, false);
                // The converted velocity is scaled by 60 before it is stored; for example, a
                // converted 2.5 is stored as 150.
                axis.Velocity = velocity * 60d;
                }
            else {
                strings.Add(PMStrings.LoadVelocity(axis.AxisName));
                }

            valueDouble = ParseDouble((string)element.Element("StepsPerUnit"), PMConstants.DoubleDefaultValue);

            if(Math.Abs(valueDouble - PMConstants.DoubleDefaultValue) > delta) {
                // This is the only conversion that passes true as the last argument; every other
                // value passes false.
                valueInUnits = _pmControls.ConvertControlValue(_outDistanceUnits, distanceUnits, valueDouble, true);
                axis.StepsPerUnit = valueInUnits;
                }
            else {
                strings.Add(PMStrings.LoadStepsPerUnit(axis.AxisName));
                }

            // Soft limits and the home position default to 0 and never add a message when missing.
            valueDouble = ParseDouble((string)element.Element("SoftLimitHigh"), 0d);
            valueInUnits = _pmControls.ConvertControlValue(_outDistanceUnits, distanceUnits, valueDouble, false);
            axis.SoftLimitHigh = valueInUnits;

            valueDouble = ParseDouble((string)element.Element("SoftLimitLow"), 0d);
            valueInUnits = _pmControls.ConvertControlValue(_outDistanceUnits, distanceUnits, valueDouble, false);
            axis.SoftLimitLow = valueInUnits;

            // This must run after both limits are assigned, because when the element is absent the
            // fallback is true if either limit is nonzero beyond delta; for example, high 100 and
            // low 0 give true.
            axis.SoftLimitsEnabled = ParseBool((string)element.Element("SoftLimitsEnabled"),
                                               Math.Abs(axis.SoftLimitHigh) > delta || Math.Abs(axis.SoftLimitLow) > delta);

            valueDouble = ParseDouble((string)element.Element("HomePosition"), 0d);
            valueInUnits = _pmControls.ConvertControlValue(_outDistanceUnits, distanceUnits, valueDouble, false);
            axis.HomePosition = valueInUnits;

            valueDouble = ParseDouble((string)element.Element("HomeVelocityForward"), PMConstants.DoubleDefaultValue);

            if(Math.Abs(valueDouble - PMConstants.DoubleDefaultValue) > delta) {
                homeVelocityForward = _pmControls.ConvertControlValue(_outDistanceUnits, distanceUnits, valueDouble, false);
                axis.HomeVelocityForward = homeVelocityForward * 60d;

                // A negative forward homing velocity is stored as its magnitude with IsNegative
                // set; for example, a converted -0.5 becomes -30 and then 30. The backward
                // velocity gets no such handling.
                if(axis.HomeVelocityForward < 0) {
                    axis.HomeVelocityForward = -axis.HomeVelocityForward;
                    axis.IsNegative = true;
                    }
                }
            else {
                strings.Add(PMStrings.LoadHomeVelocityForward(axis.AxisName));
                }

            valueDouble = ParseDouble((string)element.Element("HomeVelocityBackward"), PMConstants.DoubleDefaultValue);

            if(Math.Abs(valueDouble - PMConstants.DoubleDefaultValue) > delta) {
                homeVelocityBackward = _pmControls.ConvertControlValue(_outDistanceUnits, distanceUnits, valueDouble, false);
                axis.HomeVelocityBackward = homeVelocityBackward * 60d;
                }
            else {
                strings.Add(PMStrings.LoadHomeVelocityBackward(axis.AxisName));
                }

            valueDouble = ParseDouble((string)element.Element("HomingMoveAwayDist"), PMConstants.DoubleDefaultValue);

            if(Math.Abs(valueDouble - PMConstants.DoubleDefaultValue) > delta) {
                moveAwayDist = _pmControls.ConvertControlValue(_outDistanceUnits, distanceUnits, valueDouble, false);
                // Unlike the velocities, the move-away distance is stored without the ×60 scaling.
                axis.HomingMoveAwayDist = moveAwayDist;
                }
            else {
                strings.Add(PMStrings.LoadHomeMoveFromSensorDist(axis.AxisName));
                }

            return new XmlConfigResult(axis, strings);
            }

        /// <summary>
        /// Builds the XML tree with CreateServerConfigXml and returns its text form.
        /// </summary>
        public string CreateServerConfigString(ServerConfig config) {
            return CreateServerConfigXml(config).ToString();
            }
        }
    }
