/*
 * Composes the pendant's display text from host control values read through the shared
 * PendantControls instance. BuildDisplayString concatenates three segments with no separators. The
 * first is always 11 characters and shows a machine-off or no-axis message, or a jog, override or
 * voltage readout chosen by module and jog switch. The second is always 16 characters and shows
 * the selected axis in machine or work coordinates. The third is a feed readout plus a
 * module-specific value, and its length varies. Each segment catches its own exceptions and falls
 * back to blank text, so one failing read does not lose the other segments.
 */
namespace BrilaDex.Plugins.Pendant.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using GalaSoft.MvvmLight.Ioc;

    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Models;
    using BrilaDex.Plugins.Pendant.Core;
    using BrilaDex.Plugins.Pendant.Models;
    using BrilaDex.Plugins.Pendant.XHCModule;

    /// <summary>
    /// Keeps no state between calls apart from the resolved controls and the fixed axis table, so
    /// every build reads fresh values from the host.
    /// </summary>
    public class WHB04BDisplayInfoBuilder
    {
        /// <summary>
        /// Width of the first segment. The first-line templates are sized to it: "CONT   " is 7
        /// characters, plus a 3-wide number, plus "%", which makes 11.
        /// </summary>
        private const int FirstLineLength = 11;
        private const int LineLength = 16;
        private const string JogContTemplate = "CONT   {0,3:F0}%";
        private const string FROTemplate = "FRO    {0,3:F0}%";
        private const string SSOTemplate = "SSO    {0,3:F0}%";
        /// <summary>
        /// "Ureq " is 5 characters, plus a 5-wide value, plus a trailing space, which makes 11. For
        /// 120.5 the result is "Ureq 120.5 ".
        /// </summary>
        private const string UReqTemplate = "Ureq {0,5:F1} ";
        private const string CNCOff = "CNC IS OFF ";
        private const string NoAxis = "SELECT AXIS";
        private const string EmptyFirstLine = "           ";
        private const string EmptyLine = "                ";
        /// <summary>
        /// "{0}" receives the enum name. For AxisX at 12.345 this gives "AxisXm: 12.345", which is
        /// 14 characters and is later padded to 16.
        /// </summary>
        private const string MachineCoordTemplate = "{0}m: {1:F3}";
        private const string WorkCoordTemplate = "{0}w: {1:F3}";
        /// <summary>
        /// Fixes the feed part at 8 characters or more: "F:", a 5-wide number, and a space. Wider
        /// numbers push the rest of the third segment to the right.
        /// </summary>
        private const string FeedTemplate = "F:{0,5:F0} ";
        private const string SpindleTemplate = "S:{0,5:F0}";
        private const string VoltageTemplate = "U: {0,5:F1} ";

        /// <summary>
        /// Resolved from the MvvmLight default container when the builder is created, so
        /// PendantControls must already be registered at that point.
        /// </summary>
        private PendantControls controls = SimpleIoc.Default.GetInstance<PendantControls>();

        /// <summary>
        /// Only the six axis positions have entries. Any other switch value, including Off, gets a
        /// blank second segment. Positions U, V and W read the host's A, B and C coordinates.
        /// </summary>
        private Dictionary<WHB04BSwitchControl, AxisCoordPair> coordMapping = new Dictionary
            <WHB04BSwitchControl, AxisCoordPair>
        {
            {
                WHB04BSwitchControl.AxisX,
                new AxisCoordPair(PMID.AxisXCoordID, PMID.AxisMCoordXID)
            },
            {
                WHB04BSwitchControl.AxisY,
                new AxisCoordPair(PMID.AxisYCoordID, PMID.AxisMCoordYID)
            },
            {
                WHB04BSwitchControl.AxisZ,
                new AxisCoordPair(PMID.AxisZCoordID, PMID.AxisMCoordZID)
            },
            {
                WHB04BSwitchControl.AxisU,
                new AxisCoordPair(PMID.AxisACoordID, PMID.AxisMCoordAID)
            },
            {
                WHB04BSwitchControl.AxisV,
                new AxisCoordPair(PMID.AxisBCoordID, PMID.AxisMCoordBID)
            },
            {
                WHB04BSwitchControl.AxisW,
                new AxisCoordPair(PMID.AxisCCoordID, PMID.AxisMCoordCID)
            }
        };

        /// <summary>
        /// The order of the result matters: the first 11 characters, then the next 16, then the
        /// remainder.
        /// </summary>
        public string BuildDisplayString(ModuleType loadedModule, WHB04BSwitchControl axisSwitchPosition, WHB04BSwitchControl jogSwitchPosition)
        {
            // GetFirstLine takes the jog switch before the axis switch, which is the reverse of
            // this method's parameter order.
            return GetFirstLine(loadedModule, jogSwitchPosition, axisSwitchPosition)
                   + GetSecondLine(axisSwitchPosition)
                   + GetThirdLine(loadedModule);
        }

        private string GetFirstLine(ModuleType module, WHB04BSwitchControl jogSwitch, WHB04BSwitchControl axisSwitch)
        {
            try
            {
                // A machine-enable value below 1 overrides everything else on this segment. CNCOff
                // and NoAxis are both exactly 11 characters and are returned without padding.
                if (controls.GetHostControlValue(PMID.BtnMachineEnableID) < 1) return CNCOff;
                if (axisSwitch == WHB04BSwitchControl.Off) return NoAxis;
                var str = EmptyFirstLine;

                switch (module)
                {
                    case ModuleType.Plasma4Axis:
                        str = GetPlasmaFirstLine(jogSwitch);
                        break;
                    case ModuleType.Oxyfuel4Axis:
                        str = GetOxyfuelFirstLine(jogSwitch);
                        break;
                    case ModuleType.Milling:
                        str = GetMillingFirstLine(jogSwitch);
                        break;
                }

                // Pads short text with spaces or cuts long text to 11 characters. For example, a
                // jog rate of 1000 gives "CONT   1000%" (12 characters), which is cut to "CONT
                // 1000", so the percent sign is lost.
                return (FirstLineLength > str.Length)
                              ? str + new string(' ', FirstLineLength - str.Length)
                              : str.Substring(0, FirstLineLength);
            }
            catch (Exception)
            {
                // Any exception from the host reads or formatting blanks only this segment.
                return EmptyFirstLine;
            }
        }

        private string GetMillingFirstLine(WHB04BSwitchControl jogSwitchState)
        {
            StringBuilder sb = new StringBuilder();

            switch (jogSwitchState)
            {
                case WHB04BSwitchControl.JogOne:
                case WHB04BSwitchControl.JogTen:
                case WHB04BSwitchControl.JogHundred:
                    // The jog percentage is the product of the maximum jog rate and the current
                    // axis multiplier. For example, 50 times 2 displays "CONT   100%".
                    var feedNum = controls.GetHostControlValue(PMID.JogRateMaxID)
                                  * controls.GetHostControlValue(PMID.JogCurrentAxisMultiplierID);
                    sb.Append(string.Format(JogContTemplate, feedNum));
                    break;
                case WHB04BSwitchControl.JogMPG:
                    sb.Append(string.Format(FROTemplate, controls.GetHostControlValue(PMID.FRCurPercentID)));
                    break;
                case WHB04BSwitchControl.JogLead:
                    // On milling, the lead position shows the spindle speed override. Plasma shows
                    // the requested voltage here instead, and oxyfuel shows nothing.
                    sb.Append(string.Format(SSOTemplate, controls.GetHostControlValue(PMID.SpCurPercentID)));
                    break;
                default:
                    sb.Append(EmptyFirstLine);
                    break;
            }

            return sb.ToString();
        }

        private string GetPlasmaFirstLine(WHB04BSwitchControl jogSwitchState)
        {
            StringBuilder sb = new StringBuilder();

            switch (jogSwitchState)
            {
                case WHB04BSwitchControl.JogOne:
                case WHB04BSwitchControl.JogTen:
                case WHB04BSwitchControl.JogHundred:
                    var feedNum = controls.GetHostControlValue(PMID.JogRateMaxID)
                                  * controls.GetHostControlValue(PMID.JogCurrentAxisMultiplierID);
                    sb.Append(string.Format(JogContTemplate, feedNum));
                    break;
                case WHB04BSwitchControl.JogMPG:
                    sb.Append(string.Format(FROTemplate, controls.GetHostControlValue(PMID.FRCurPercentID)));
                    break;
                case WHB04BSwitchControl.JogLead:
                    // The value is formatted with the current culture, so the decimal separator
                    // depends on the host locale.
                    sb.Append(string.Format(UReqTemplate, controls.GetHostControlValue(PMID.PlasmaVoltageDesiredID)));
                    break;
                default:
                    sb.Append(EmptyFirstLine);
                    break;
            }

            return sb.ToString();
        }

        private string GetOxyfuelFirstLine(WHB04BSwitchControl jogSwitchState)
        {
            StringBuilder sb = new StringBuilder();

            switch (jogSwitchState)
            {
                case WHB04BSwitchControl.JogOne:
                case WHB04BSwitchControl.JogTen:
                case WHB04BSwitchControl.JogHundred:
                    var feedNum = controls.GetHostControlValue(PMID.JogRateMaxID)
                                  * controls.GetHostControlValue(PMID.JogCurrentAxisMultiplierID);
                    sb.Append(string.Format(JogContTemplate, feedNum));
                    break;
                case WHB04BSwitchControl.JogMPG:
                    sb.Append(string.Format(FROTemplate, controls.GetHostControlValue(PMID.FRCurPercentID)));
                    break;
                case WHB04BSwitchControl.JogLead:
                    // Oxyfuel has no value for the lead position, so it shows the same blank text
                    // as unknown positions.
                    sb.Append(EmptyFirstLine);
                    break;
                default:
                    sb.Append(EmptyFirstLine);
                    break;
            }

            return sb.ToString();
        }

        private string GetSecondLine(WHB04BSwitchControl axisSwitch)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // A machine-coordinate button value above 0 selects machine coordinates. Otherwise
                // work coordinates are shown.
                var mCoord = controls.GetHostControlValue(PMID.BtnMCoordID) > 0;

                // Lookup by key keeps unmapped switch positions from throwing. Those positions get
                // 16 spaces instead.
                if (coordMapping.ContainsKey(axisSwitch))
                {
                    sb.Append(CreateSecondLine(mCoord, axisSwitch, coordMapping[axisSwitch]));
                }
                else
                {
                    sb.Append(EmptyLine);
                }

                return sb.ToString();
            }
            catch (Exception)
            {
                return EmptyLine;
            }
        }

        private string CreateSecondLine(bool isMCoord, WHB04BSwitchControl axisSwitch, AxisCoordPair coordPair)
        {
            if (isMCoord)
            {
                string retValue = string.Format(
                    MachineCoordTemplate,
                    axisSwitch.ToString(),
                    controls.GetHostControlValue(coordPair.MachineCoordID));
                // Pads to or cuts at 16 characters. "AxisXm: -123.456" is exactly 16 characters
                // and passes unchanged. "AxisXm: -1234.567" loses its final digit.
                return (LineLength <= retValue.Length) ? retValue.Substring(0, LineLength) : retValue + new string(' ', LineLength - retValue.Length);
            }

            // The same layout as the machine branch, but it reads the work-coordinate ID and uses
            // the "w" marker.
            var retVal = string.Format(WorkCoordTemplate, axisSwitch.ToString(), controls.GetHostControlValue(coordPair.WorkCoordID));
            return (LineLength <= retVal.Length) ? retVal.Substring(0, LineLength) : retVal + new string(' ', LineLength - retVal.Length);
        }

        private string GetThirdLine(ModuleType module)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                // A module outside the three listed cases leaves the builder empty, so the third
                // segment is an empty string.
                switch (module)
                {
                    case ModuleType.Plasma4Axis:
                        sb.Append(GetPlasmaThirdLine());
                        break;
                    case ModuleType.Oxyfuel4Axis:
                        sb.Append(GetOxyfuelThirdLine());
                        break;
                    case ModuleType.Milling:
                        sb.Append(GetMillingThirdLine());
                        break;
                }

                return sb.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private string GetMillingThirdLine()
        {
            // The result is at least 15 characters, for example "F: 1500 S:12000". Neither this
            // method nor BuildDisplayString pads it to a fixed width.
            return GetFeedString() + string.Format(SpindleTemplate, controls.GetHostControlValue(PMID.SpCurMinuteID));
        }

        private string GetPlasmaThirdLine()
        {
            // The result is at least 17 characters: 8 for the feed and 9 for "U: {0,5:F1} ". For
            // example, feed 2500 and 118.2 V give "F: 2500 U: 118.2 ".
            return GetFeedString() + string.Format(VoltageTemplate, controls.GetHostControlValue(PMID.PlasmaVoltageCurrentID));
        }

        private string GetOxyfuelThirdLine()
        {
            // Oxyfuel has no second value, so its third segment is only the 8-character feed part.
            return GetFeedString();
        }

        private string GetFeedString()
        {
            // Shared by all three modules. It reads the current feed value and rounds it to a
            // whole number for display.
            return string.Format(FeedTemplate, controls.GetHostControlValue(PMID.FRCurMinuteID));
        }
    }
}
