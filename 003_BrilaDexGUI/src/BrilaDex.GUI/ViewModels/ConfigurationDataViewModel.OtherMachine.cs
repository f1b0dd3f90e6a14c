/*
 * Holds the bindable state of a motor and rail configuration screen: most settings are a current
 * value with Default, Min and Max companions, and each setter stores the value and raises
 * PropertyChanged for that property. Assigning DistanceUnits resets the distance limits, the
 * starting position and the decimal places in one step. The XML helpers read a named child
 * element, trim it, convert it and write the result through a ref argument, while the JSON helpers
 * convert a raw string in the same way. The class publishes ControlActionEvent when the selected
 * device changes or configuration gathering is requested. When notified that controls were
 * updated, it refreshes every binding at once unless SettingsAreOpen is true; the ServerConfig
 * setter uses the same gate.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using BrilaDex.GUI.Shared;
using System.ServiceModel.Description;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Config, Tolerance and Axes can only be replaced from inside the class. Config must be
        /// set before the range-checked UpdateDoubleFromStringGroup overload runs, because that
        /// overload reads Config.DistanceUnits to choose between using the parsed number as is and
        /// converting it.
        /// </summary>
        public MotorControlModel Config { get; private set; }
        public ToleranceModel Tolerance { get; private set; }
        public AxesModel Axes { get; private set; }

        /// <summary>
        /// The setter always stores the new value. It refreshes the bindings only while
        /// SettingsAreOpen is false, and then it raises PropertyChanged with an empty name, which
        /// tells WPF bindings that every property may have changed.
        /// </summary>
        public ServerConfig ServerConfig
        {
            get
            {
                return this.serverConfig;
            }
            set
            {
                this.serverConfig = value;
                if (SettingsAreOpen)
                {
                    return;
                }
                this.RaisePropertyChanged(string.Empty);
            }
        }

        private ServerConfig serverConfig;

        public string ErrorLines
        {
            get
            {
                return this.errorLines;
            }
            set
            {
                this.errorLines = value;
                this.RaisePropertyChanged(() => ErrorLines);
            }
        }

        private string errorLines = string.Empty;

        /// <summary>
        /// The byte-typed settings take values from 0 to 255. Each setter stores what it is given
        /// without comparing it to the matching Min and Max properties, which are plain bound
        /// values of their own.
        /// </summary>
        public byte StartingFeedRateDefault
        {
            get { return this.startingFeedRateDefault; }
            set
            {
                startingFeedRateDefault = value;
                this.RaisePropertyChanged(() => this.StartingFeedRateDefault);
            }
        }

        private byte startingFeedRateDefault;

        public byte StartingFeedRateMin
        {
            get { return this.startingFeedRateMin; }
            set
            {
                startingFeedRateMin = value;
                this.RaisePropertyChanged(() => this.StartingFeedRateMin);
            }
        }

        private byte startingFeedRateMin;

        public byte StartingFeedRateMax
        {
            get { return this.startingFeedRateMax; }
            set
            {
                startingFeedRateMax = value;
                this.RaisePropertyChanged(() => this.StartingFeedRateMax);
            }
        }

        private byte startingFeedRateMax;

        /// <summary>
        /// Like the starting feed rate, the maximum feed rate comes with Default, Max and Min
        /// companions. CommonParse is shaped to fill such a byte triple from an XML constraints
        /// element.
        /// </summary>
        public byte MaxFeedRate
        {
            get { return this.maxFeedRate; }
            set
            {
                maxFeedRate = value;
                RaisePropertyChanged(() => this.MaxFeedRate);
            }
        }

        private byte maxFeedRate;

        public byte MaxFeedRateDefault
        {
            get { return this.maxFeedRateDefault; }
            set
            {
                maxFeedRateDefault = value;
                RaisePropertyChanged(() => this.MaxFeedRateDefault);
            }
        }

        private byte maxFeedRateDefault;

        public byte MaxFeedRateMax
        {
            get { return this.maxFeedRateMax; }
            set
            {
                maxFeedRateMax = value;
                RaisePropertyChanged(() => this.MaxFeedRateMax);
            }
        }

        private byte maxFeedRateMax;

        public byte MaxFeedRateMin
        {
            get { return this.maxFeedRateMin; }
            set
            {
                maxFeedRateMin = value;
                RaisePropertyChanged(() => this.MaxFeedRateMin);
            }
        }

        private byte maxFeedRateMin;

        public DistanceUnits DistanceUnits
        {
            get { return this.distanceUnits; }
            set
            {
                // The limits are assigned before distanceUnits itself, so their change
                // notifications go out first. The reset runs on every assignment, even when the
                // unit does not change. With Centimeters the limits become MaxDistance 800,
                // MinDistance 1 and StartingPosition 100; with any other unit they become 315, 0.5
                // and 40.
                if (value == DistanceUnits.Centimeters)
                {
                    MaxDistance = 800;
                    MinDistance = 1d;
                    StartingPosition = 100;
                }
                else
                {
                    MaxDistance = 315;
                    MinDistance = 0.5d;
                    StartingPosition = 40;
                }

                // DecimalPlaces becomes 2 for every unit, which replaces any value set earlier.
                DecimalPlaces = 2;
                distanceUnits = value;
                RaisePropertyChanged(() => this.DistanceUnits);
            }
        }

        #region "Setting - Rail limits"

        /// <summary>
        /// MaxDistance is also written by the DistanceUnits setter, so a value set directly lasts
        /// only until the units are assigned again.
        /// </summary>
        public int MaxDistance
        {
            get { return this.maxDistance; }
            set
            {
                maxDistance = value;
                RaisePropertyChanged(() => this.MaxDistance);
            }
        }

        private int maxDistance;

        public int MaxDistanceDefault
        {
            get { return this.maxDistanceDefault; }
            set
            {
                maxDistanceDefault = value;
                RaisePropertyChanged(() => this.MaxDistanceDefault);
            }
        }

        private int maxDistanceDefault;

        public int MaxDistanceMax
        {
            get { return this.maxDistanceMax; }
            set
            {
                maxDistanceMax = value;
                RaisePropertyChanged(() => this.MaxDistanceMax);
            }
        }

        private int maxDistanceMax;

        public int MaxDistanceMin
        {
            get { return this.maxDistanceMin; }
            set
            {
                maxDistanceMin = value;
                RaisePropertyChanged(() => this.MaxDistanceMin);
            }
        }

        private int maxDistanceMin;

        // Distance Increment
        public double MinDistance
        {
            // The DistanceUnits setter writes this value as well, using 1 for centimeters and 0.5
            // otherwise. The Default, Max and Min companions that follow are not touched by that
            // reset.
            get { return this.minDistance; }
            set
            {
                minDistance = value;
                RaisePropertyChanged(() => this.MinDistance);
            }
        }

        private double minDistance;

        public double MinDistanceDefault
        {
            get { return this.minDistanceDefault; }
            set
            {
                minDistanceDefault = value;
                RaisePropertyChanged(() => MinDistanceDefault);
            }
        }

        private double minDistanceDefault;

        public double MinDistanceMax
        {
            get { return this.minDistanceMax; }
            set
            {
                minDistanceMax = value;
                RaisePropertyChanged(() => MinDistanceMax);
            }
        }

        private double minDistanceMax;

        public double MinDistanceMin
        {
            get { return this.minDistanceMin; }
            set
            {
                minDistanceMin = value;
                RaisePropertyChanged(() => MinDistanceMin);
            }
        }

        private double minDistanceMin;

        #endregion

        /// <summary>
        /// NumberOfPositions is a byte, so it can hold at most 255 positions.
        /// </summary>
        public byte NumberOfPositions
        {
            get { return this.numberOfPositions; }
            set
            {
                numberOfPositions = value;
                RaisePropertyChanged(() => NumberOfPositions);
            }
        }

        private byte numberOfPositions;

        /// <summary>
        /// The datum offsets are doubles, each with Default, Max and Min companions. No setter here
        /// ties one datum to the other or to the rail limits.
        /// </summary>
        public double Datum1Offset
        {
            get { return this.datum1Offset; }
            set
            {
                datum1Offset = value;

                RaisePropertyChanged(() => Datum1Offset);
            }
        }

        private double datum1Offset;

        public double Datum1OffsetDefault
        {
            get { return this.datum1OffsetDefault; }
            set
            {
                datum1OffsetDefault = value;
                RaisePropertyChanged(() => this.Datum1OffsetDefault);
            }
        }

        private double datum1OffsetDefault;

        public double Datum1OffsetMax
        {
            get { return this.datum1OffsetMax; }
            set
            {
                datum1OffsetMax = value;
                RaisePropertyChanged(() => this.Datum1OffsetMax);
            }
        }

        private double datum1OffsetMax;

        public double Datum1OffsetMin
        {
            get { return this.datum1OffsetMin; }
            set
            {
                datum1OffsetMin = value;
                RaisePropertyChanged(() => this.Datum1OffsetMin);
            }
        }

        private double datum1OffsetMin;


        public double Datum2Offset
        {
            get { return this.datum2Offset; }
            set
            {
                datum2Offset = value;
                RaisePropertyChanged(() => Datum2Offset);
            }
        }

        private double datum2Offset;

        public double Datum2OffsetDefault
        {
            get { return this.datum2OffsetDefault; }
            set
            {
                datum2OffsetDefault = value;
                RaisePropertyChanged(() => this.Datum2OffsetDefault);
            }
        }

        private double datum2OffsetDefault;

        public double Datum2OffsetMax
        {
            get { return this.datum2OffsetMax; }
            set
            {
                datum2OffsetMax = value;
                RaisePropertyChanged(() => this.Datum2OffsetMax);
            }
        }

        private double datum2OffsetMax;

        public double Datum2OffsetMin
        {
            get { return this.datum2OffsetMin; }
            set
            {
                datum2OffsetMin = value;
                RaisePropertyChanged(() => this.Datum2OffsetMin);
            }
        }

        private double datum2OffsetMin;

        /// <summary>
        /// FeedRate is a double, while the starting and maximum feed rate groups above are bytes. A
        /// value read from XML has to go through the helper that matches each type.
        /// </summary>
        public double FeedRate
        {
            get { return this.feedRate; }
            set
            {
                feedRate = value;
                RaisePropertyChanged(() => this.FeedRate);
            }
        }

        private double feedRate;


        public double FeedRateDefault
        {
            get { return this.feedRateDefault; }
            set
            {
                feedRateDefault = value;
                RaisePropertyChanged(() => this.FeedRateDefault);
            }
        }

        private double feedRateDefault;

        public double FeedRateMax
        {
            get { return this.feedRateMax; }
            set
            {
                feedRateMax = value;
                RaisePropertyChanged(() => this.FeedRateMax);
            }
        }

        private double feedRateMax;

        public double FeedRateMin
        {
            get { return this.feedRateMin; }
            set
            {
                feedRateMin = value;
                RaisePropertyChanged(() => this.FeedRateMin);
            }
        }

        private double feedRateMin;

        /// <summary>
        /// DistanceUnits overwrites DecimalPlaces with 2, and DecimalPlacesMin and DecimalPlacesMax
        /// are not checked against it here.
        /// </summary>
        public byte DecimalPlaces
        {
            get { return this.decimalPlaces; }
            set
            {
                decimalPlaces = value;
                RaisePropertyChanged(() => this.DecimalPlaces);
            }
        }

        private byte decimalPlaces;

        public byte DecimalPlacesMax
        {
            get { return this.decimalPlacesMax; }
            set
            {
                decimalPlacesMax = value;
                RaisePropertyChanged(() => this.DecimalPlacesMax);
            }
        }

        private byte decimalPlacesMax;

        public byte DecimalPlacesMin
        {
            get { return this.decimalPlacesMin; }
            set
            {
                decimalPlacesMin = value;
                RaisePropertyChanged(() => this.DecimalPlacesMin);
            }
        }

        private byte decimalPlacesMin;

        /// <summary>
        /// While SettingsAreOpen is true, both the ServerConfig setter and
        /// RaiseControlsUpdatedEvent skip the full binding refresh. Setting it back to false raises
        /// only its own change and does not replay a refresh that was skipped.
        /// </summary>
        public bool SettingsAreOpen
        {
            get { return this.settingsAreOpen; }
            set
            {
                this.settingsAreOpen = value;
                this.RaisePropertyChanged(() => SettingsAreOpen);
            }
        }

        private bool settingsAreOpen;

        /// <summary>
        /// StartingPosition becomes 100 or 40 whenever DistanceUnits is assigned, depending on
        /// whether the unit is Centimeters.
        /// </summary>
        public double StartingPosition
        {
            get { return this.startingPosition; }
            set
            {
                startingPosition = value;
                RaisePropertyChanged(() => this.StartingPosition);
            }
        }

        private double startingPosition;

    /// <summary>
    /// Motion follows the same byte pattern as the feed rates, with a current value and Default,
    /// Max and Min companions.
    /// </summary>
    public byte Motion
        {
            get { return this.motion; }
            set
            {
                motion = value;
                RaisePropertyChanged(() => this.Motion);
            }
        }

        private byte motion;

        public byte MotionDefault
        {
            get { return this.motionDefault; }
            set
            {
                motionDefault = value;
                RaisePropertyChanged(() => this.MotionDefault);
            }
        }

        private byte motionDefault;

        public byte MotionMax
        {
            get { return this.motionMax; }
            set
            {
                motionMax = value;
                RaisePropertyChanged(() => this.MotionMax);
            }
        }

        private byte motionMax;

        public byte MotionMin
        {
            get { return this.motionMin; }
            set
            {
                motionMin = value;
                RaisePropertyChanged(() => this.MotionMin);
            }
        }

        private byte motionMin;

        /// <summary>
        /// PositiveDirection has only a Default companion and no range, because it is an
        /// enumeration.
        /// </summary>
        public PositiveDirection PositiveDirection
        {
            get { return this.positiveDirection; }
            set
            {
                positiveDirection = value;
                RaisePropertyChanged(() => this.PositiveDirection);
            }
        }

        private PositiveDirection positiveDirection;

        public PositiveDirection PositiveDirectionDefault
        {
            get { return this.positiveDirectionDefault; }
            set
            {
                positiveDirectionDefault = value;
                RaisePropertyChanged(() => this.PositiveDirectionDefault);
            }
        }

        private PositiveDirection positiveDirectionDefault;

        #region "Jog Steps"

        public JogStep DefaultJogStep
        {
            get
            {
                // The getter picks the first step whose IsContinuous is true and falls back to the
                // first step. Because First throws InvalidOperationException on an empty list,
                // JogSteps must contain at least one step, and a null JogSteps makes Where throw.
                var defaultStep = this.JogSteps.Where(inc => inc.IsContinuous).FirstOrDefault() ?? this.JogSteps.First();
                return defaultStep;
            }
        }

        private ObservableCollection<JogStep> jogSteps;

        /// <summary>
        /// Replacing the whole collection raises PropertyChanged for JogSteps, while adding or
        /// removing items relies on the ObservableCollection's own CollectionChanged.
        /// </summary>
        public ObservableCollection<JogStep> JogSteps
        {
            get
            {
                return this.jogSteps;
            }
            set
            {
                jogSteps = value;
                this.RaisePropertyChanged(() => this.JogSteps);
            }
        }

        private ObservableCollection<string> deviceList;

        /// <summary>
        /// DeviceList only stores and announces the list; choosing an entry goes through
        /// SelectedDevice.
        /// </summary>
        public ObservableCollection<string> DeviceList
        {
            get
            {
                return this.deviceList;
            }
            set
            {
                deviceList = value;
                this.RaisePropertyChanged(() => this.DeviceList);
            }
        }

        private string selectedDevice;

        public string SelectedDevice
        {
            get
            {
                return this.selectedDevice;
            }
            // The field is updated before the event is published, so handlers that read
            // SelectedDevice see the new device. Handlers run synchronously, before bound controls
            // receive PropertyChanged.
            set
            {
                this.selectedDevice = value;
                this.PublishControlActionEvent(DataUpdateSource.SelectedDevice);
                this.RaisePropertyChanged(() => this.SelectedDevice);
            }
        }

        /// <summary>
        /// Motors, MotorSettingsClient, DataMatrix and UserMacros are plain bound collections;
        /// their setters swap the reference and announce it.
        /// </summary>
        private ObservableCollection<ConfigMotor> motors;

        public ObservableCollection<ConfigMotor> Motors
        {
            get
            {
                return this.motors;
            }
            set
            {
                motors = value;
                this.RaisePropertyChanged(() => this.Motors);
            }
        }

        private ObservableCollection<string> motorSettingsClient;

        public ObservableCollection<string> MotorSettingsClient
        {
            get
            {
                return this.motorSettingsClient;
            }
            set
            {
                motorSettingsClient = value;
                this.RaisePropertyChanged(() => this.MotorSettingsClient);
            }
        }

        private ObservableCollection<Step> dataMatrix;

        public ObservableCollection<Step> DataMatrix
        {
            get
            {
                return this.dataMatrix;
            }
            set
            {
                dataMatrix = value;
                this.RaisePropertyChanged(() => this.DataMatrix);
            }
        }

        private ObservableCollection<UserMacro> userMacros;

        public ObservableCollection<UserMacro> UserMacros
        {
            get
            {
                return this.userMacros;
            }
            set
            {
                userMacros = value;
                this.RaisePropertyChanged(() => this.UserMacros);
            }
        }
        #endregion

        /// <summary>
        /// BackoffPosition is a plain bound double, not reset by the DistanceUnits setter.
        /// </summary>
        public double BackoffPosition
        {
            get { return this.backoffPosition; }
            set
            {
                backoffPosition = value;
                this.RaisePropertyChanged(() => this.BackoffPosition);
            }
        }

        private double backoffPosition;

        /// <summary>
        /// This auto-property raises no PropertyChanged, so bound controls do not see changes to
        /// it.
        /// </summary>
        public bool LastMoveSetToExecuteRawCommand { get; set; }

        /// <summary>
        /// The three raw command strings are plain bound text: the command typed by the user, the
        /// last outgoing command and the last incoming reply.
        /// </summary>
        public string RawCommandText
        {
            get { return this.rawCommandText; }
            set
            {
                rawCommandText = value;
                this.RaisePropertyChanged(() => this.RawCommandText);
            }
        }

        private string rawCommandText;

        public string RawOutgoingCommand
        {
            get { return this.rawOutgoingCommand; }
            set
            {
                rawOutgoingCommand = value;
                this.RaisePropertyChanged(() => this.RawOutgoingCommand);
            }
        }

        private string rawOutgoingCommand;

        public string RawIncomingCommand
        {
            get { return this.rawIncomingCommand; }
            set
            {
                rawIncomingCommand = value;
                this.RaisePropertyChanged(() => this.RawIncomingCommand);
            }
        }

        private string rawIncomingCommand;

        #region "Configuration Data Methods"

        private ObservableCollection<ServerInfo> serversList;
        public ObservableCollection<ServerInfo> ServersList
        {
            get
            {
                return this.serversList;
            }
            // The setter keeps one collection instance and copies the given items into it, so
            // controls bound to the existing ObservableCollection see the Clear and Add
            // notifications instead of losing their source. A null argument throws in the foreach
            // after any clearing has already happened.
            set
            {
                var tempList = value;

                if (this.serversList == null)
                {
                    this.serversList = new ObservableCollection<ServerInfo>();
                }
                else if (this.serversList.Count > 0)
                {
                    this.serversList.Clear();
                }

                foreach (var e in tempList)
                {
                    this.serversList.Add(e);
                }


                this.RaisePropertyChanged(() => this.ServersList);
            }
        }


        /// <summary>
        /// In the constraints element, the text "-1" in default, max or min means the fallback
        /// argument is used. For example, &lt;default&gt;-1&lt;/default&gt; with defaultVal 5
        /// yields "5", which becomes 5. A missing child element throws NullReferenceException on
        /// Value, and Convert.ToByte throws FormatException for non-numeric text and
        /// OverflowException outside 0 to 255.
        /// </summary>
        private void CommonParse(XElement constraints, byte defaultVal, byte minVal, byte maxVal, ref byte modelDefault, ref byte modelMax, ref byte modelMin)
        {
            var defValStr = constraints.Element("default").Value.Trim() == "-1" ? defaultVal.ToString() : constraints.Element("default").Value.Trim();
            var maxValStr = constraints.Element("max").Value.Trim() == "-1" ? maxVal.ToString() : constraints.Element("max").Value.Trim();
            var minValStr = constraints.Element("min").Value.Trim() == "-1" ? minVal.ToString() : constraints.Element("min").Value.Trim();

            modelDefault = Convert.ToByte(defValStr);
            modelMax = Convert.ToByte(maxValStr);
            modelMin = Convert.ToByte(minValStr);
        }


        /// <summary>
        /// This overload reads the element text straight into val; the text must parse as a byte. A
        /// missing element throws NullReferenceException, and text such as "300" throws
        /// OverflowException.
        /// </summary>
        public void UpdateByteFromStringGroup(XElement xelement, string eleName, ref byte val, byte defaultVal, byte minVal, byte maxVal)
        {
            var stringToParse = xelement.Element(eleName).Value.Trim();
            var intVal = Convert.ToByte(stringToParse);
            val = intVal;
        }

        public void UpdateByteFromStringGroup(XElement xelement, string eleName, ref byte val)
        {
            // A missing element is reported as a FormatException whose message includes the
            // element name, so the caller can tell which entry was absent. Present but bad text
            // still fails inside Convert.ToByte.
            if (xelement.Element(eleName) == null)
            {
                throw new FormatException("The JSON file has changed.\nUpdateByteFromStringGroup\n" + eleName);
            }
            else
            {
                var stringToParse = xelement.Element(eleName).Value.Trim();
                var intVal = Convert.ToByte(stringToParse);
                val = intVal;
            }            
        }

        public void UpdateCharFromStringGroup(XElement xelement,
                                               string eleName, ref char val)
        {
            var stringToParse = xelement.Element(eleName).Value.Trim();
            // Only the first character of the trimmed text is kept, so "AB" gives 'A'. Empty text
            // gives the default char '\0'.
            var charVal = stringToParse.ToCharArray().FirstOrDefault();
            val = charVal;
        }

        public void UpdateIntFromStringGroup(XElement xelement,
                                              string eleName, ref int val)
        {
            var stringToParse = xelement.Element(eleName).Value.Trim();
            // Convert.ToInt32 parses with the current thread culture and throws FormatException or
            // OverflowException on bad input. A missing element throws before that.
            var intVal = Convert.ToInt32(stringToParse);
            val = intVal;
        }

        public void UpdateIntFromStringGroup(XElement xelement,
                                              string eleName, ref int val, int defaultVal, int minVal, int maxVal)
        {
            // Unlike the plain int overload, a missing element raises an ArgumentException that
            // names the element.
            if (xelement.Element(eleName) == null)
            {
                throw new ArgumentException("The value specified in " + eleName + " is null...Terminating Execution...");
            }
            else
            {
                var stringToParse = xelement.Element(eleName).Value.Trim();
                var intVal = Convert.ToInt32(stringToParse);
                val = intVal;
            }
        }

        public void UpdateDoubleFromStringGroup(XElement xelement,
                                                 string eleName, ref double val)
        {
            var stringToParse = xelement.Element(eleName).Value.Trim();
            // The number is parsed with the culture held in SystemState.CurrentCulture, so the
            // decimal separator in the XML must match that culture.
            var doubleVal = Convert.ToDouble(stringToParse, SystemState.CurrentCulture);
            val = doubleVal;
        }

        public void UpdateDoubleFromStringGroup(XElement xelement,
                                                 string eleName, ref double val, double defaultVal, double minVal, double maxVal)
        {
            if (xelement.Element(eleName) == null)
            {
                throw new ArgumentException("The value specified in " + eleName + " is null...Terminating Execution...");
            }
            else
            {
                var stringToParse = xelement.Element(eleName).Value.Trim();
                // When Config is in centimeters the parsed number is stored as is. Otherwise it is
                // passed through DistanceConversionsClass.Convert, which also writes
                // numberOfDecimalPlaces through its out argument, so that field changes only on
                // this branch.
                var doubleVal = Config.DistanceUnits == DistanceUnits.Centimeters ? 
                                Convert.ToDouble(stringToParse, SystemState.CurrentCulture) : 
                                DistanceConversionsClass.Convert(Convert.ToDouble(stringToParse, SystemState.CurrentCulture), 
                                                                 out numberOfDecimalPlaces);
                val = doubleVal;
            }
        }

        public void UpdateBoolFromStringGroup(XElement xelement,
                                               string eleName, ref bool val)
        {
            var stringToParse = xelement.Element(eleName).Value.Trim();
            stringToParse = stringToParse.ToLower();
            //The only two values are: enabled and disabled
            var boolVal = stringToParse == "enabled" ? true : false;
            val = boolVal;
        }
        #endregion

        private void RaiseControlsUpdatedEvent()
        {
            // With settings open the refresh is dropped, not queued. Otherwise an empty property
            // name tells every binding on this view model to reread its value.
            if (this.SettingsAreOpen)
            {
                return;
            }
            this.RaisePropertyChanged(string.Empty);
        }        
       

        #region "MotorSettingsClient helpers"

        /// <summary>
        /// Like the XML char helper but taking the string directly: the first character wins, an
        /// empty string gives '\0', and null throws on ToCharArray. The element name plays no part
        /// in the result.
        /// </summary>
        public static void UpdateCharFromJsonString(String jsonVal,
                                                     string eleName, ref char val)
        {
            var stringToParse = jsonVal;
            var charVal = stringToParse.ToCharArray().FirstOrDefault();
            val = charVal;
        }

        public static void UpdateIntFromJsonString(string jsonVal,
                                                    string eleName, ref int val, int defaultVal, int minVal, int maxVal)
        {
            var stringToParse = jsonVal;
            // Convert.ToInt32 returns 0 for a null string and throws FormatException or
            // OverflowException for text that is not a valid 32-bit integer.
            var intVal = Convert.ToInt32(stringToParse);
            val = intVal;
        }

        public static void UpdateDoubleFromJsonString(string jsonVal,
                                                       string eleName, ref double val, double defaultVal, double minVal, double maxVal)
        {
            var stringToParse = jsonVal;
            // The invariant culture is used here, so "1.5" parses as 1.5 on any machine. The XML
            // double helpers use SystemState.CurrentCulture instead.
            var doubleVal = Convert.ToDouble(stringToParse, System.Globalization.CultureInfo.InvariantCulture);
            val = doubleVal;
        }

        public static void UpdateBoolFromJsonString(string jsonVal,
                                                     string eleName, ref bool val)
        {
            var stringToParse = jsonVal;
            stringToParse = stringToParse.ToLower();
            // Any casing of "true" gives true and everything else gives false; a null string
            // throws at ToLower.
            var boolVal = stringToParse == "true" ? true : false;
            val = boolVal;
        }

        #endregion

        #region "Interface Implementations"

        public event EventHandler<ControlActionEventArgs> ControlActionEvent;

        public void PublishControlActionEvent(DataUpdateSource source)
        {
            // With no subscribers, nothing happens. Otherwise each handler runs synchronously on
            // the caller's thread, with the source telling it what triggered the event.
            if (this.ControlActionEvent != null)
            {
                var eventArgs = new ControlActionEventArgs(source);
                ControlActionEvent(this, eventArgs);
            }
        }

        public void GatherConfigurationData()
        {
            // No data is collected here; the request is published as GatherConfigurationData, and
            // the subscribers are expected to respond.
            this.PublishControlActionEvent(DataUpdateSource.GatherConfigurationData);
        }

        public void ControlsUpdatedEventHandler(object sender, EventArgs e)
        {
            // The sender and the event arguments are ignored, so every controls-updated
            // notification leads to the same full refresh, subject to SettingsAreOpen.
            RaiseControlsUpdatedEvent();
        }

        #endregion

        /// <summary>
        /// Flags lets values be combined bitwise, with None as the empty combination.
        /// </summary>
        [Flags]
        private enum UpdateFlags
        {
            None = 0,
            SelectedDevice = 4
        }
    }
}
