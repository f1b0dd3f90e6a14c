    using BrilaDex.GUI.Shared.Enumerations;

    namespace BrilaDex.GUI.Shared.Models
    {
        /// <summary>
        /// Class that represents identification numbers for device's properties
        /// </summary>
        public sealed partial class PMID    
        {
            #region Properties

            /// <summary>
            /// Token pin states identification number
            /// </summary>
            public static CompositeID TokenPinStatesID { get; } = new CompositeID(PMControlType.GenericProperty, 1);

            /// <summary>
            /// Time elapsed identification number
            /// </summary>
            public static CompositeID TimeElapsedID { get; } = new CompositeID(PMControlType.NumericProperty, 1);

            /// <summary>
            /// Time to complete identification number
            /// </summary>
            public static CompositeID TimeToCompleteID { get; } = new CompositeID(PMControlType.NumericProperty, 2);

            /// <summary>
            /// Current string number identification number
            /// </summary>
            public static CompositeID CurStringNumberID { get; } = new CompositeID(PMControlType.NumericProperty, 101);

            /// <summary>
            /// Total number of strings identification number
            /// </summary>
            public static CompositeID TotalStringsCountID { get; } = new CompositeID(PMControlType.NumericProperty, 102);

            /// <summary>
            /// Local string number identification number
            /// </summary>
            public static CompositeID LocalStringNumberID { get; } = new CompositeID(PMControlType.NumericProperty, 103);


            /// <summary>
            /// X axis coordinates identification number
            /// </summary>
            public static CompositeID AxisXCoordID { get; } = new CompositeID(PMControlType.NumericProperty, 201);

            /// <summary>
            /// Y axis coordinates identification number
            /// </summary>
            public static CompositeID AxisYCoordID { get; } = new CompositeID(PMControlType.NumericProperty, 202);

            /// <summary>
            /// Z axis coordinates identification number
            /// </summary>
            public static CompositeID AxisZCoordID { get; } = new CompositeID(PMControlType.NumericProperty, 203);

            /// <summary>
            /// A axis coordinates identification number
            /// </summary>
            public static CompositeID AxisACoordID { get; } = new CompositeID(PMControlType.NumericProperty, 204);

            /// <summary>
            /// B axis coordinates identification number
            /// </summary>
            public static CompositeID AxisBCoordID { get; } = new CompositeID(PMControlType.NumericProperty, 205);

            /// <summary>
            /// C axis coordinates identification number
            /// </summary>
            public static CompositeID AxisCCoordID { get; } = new CompositeID(PMControlType.NumericProperty, 206);

            /// <summary>
            /// U axis coordinates identification number
            /// </summary>
            public static CompositeID AxisUCoordID { get; } = new CompositeID(PMControlType.NumericProperty, 207);

            /// <summary>
            /// V axis coordinates identification number
            /// </summary>
            public static CompositeID AxisVCoordID { get; } = new CompositeID(PMControlType.NumericProperty, 208);

            /// <summary>
            /// W axis coordinates identification number
            /// </summary>
            public static CompositeID AxisWCoordID { get; } = new CompositeID(PMControlType.NumericProperty, 209);


            /// <summary>
            /// Machine coordinates by X axis identification number
            /// </summary>
            public static CompositeID AxisMCoordXID { get; } = new CompositeID(PMControlType.NumericProperty, 211);

            /// <summary>
            /// Machine coordinates by Y axis identification number
            /// </summary>
            public static CompositeID AxisMCoordYID { get; } = new CompositeID(PMControlType.NumericProperty, 212);

            /// <summary>
            /// Machine coordinates by Z axis identification number
            /// </summary>
            public static CompositeID AxisMCoordZID { get; } = new CompositeID(PMControlType.NumericProperty, 213);

            /// <summary>
            /// Machine coordinates by A axis identification number
            /// </summary>
            public static CompositeID AxisMCoordAID { get; } = new CompositeID(PMControlType.NumericProperty, 214);

            /// <summary>
            /// Machine coordinates by B axis identification number
            /// </summary>
            public static CompositeID AxisMCoordBID { get; } = new CompositeID(PMControlType.NumericProperty, 215);

            /// <summary>
            /// Machine coordinates by C axis identification number
            /// </summary>
            public static CompositeID AxisMCoordCID { get; } = new CompositeID(PMControlType.NumericProperty, 216);

            /// <summary>
            /// Machine coordinates by U axis identification number
            /// </summary>
            public static CompositeID AxisMCoordUID { get; } = new CompositeID(PMControlType.NumericProperty, 217);

            /// <summary>
            /// Machine coordinates by V axis identification number
            /// </summary>
            public static CompositeID AxisMCoordVID { get; } = new CompositeID(PMControlType.NumericProperty, 218);

            /// <summary>
            /// Machine coordinates by W axis identification number
            /// </summary>
            public static CompositeID AxisMCoordWID { get; } = new CompositeID(PMControlType.NumericProperty, 219);


            /// <summary>
            /// Work coordinates (work offsets) by X axis identification number
            /// </summary>
            public static CompositeID AxisWorkOffsetXID { get; } = new CompositeID(PMControlType.NumericProperty, 221);

            /// <summary>
            /// Work coordinates (work offsets) by Y axis identification number
            /// </summary>
            public static CompositeID AxisWorkOffsetYID { get; } = new CompositeID(PMControlType.NumericProperty, 222);

            /// <summary>
            /// Work coordinates (work offsets) by Z axis identification number
            /// </summary>
            public static CompositeID AxisWorkOffsetZID { get; } = new CompositeID(PMControlType.NumericProperty, 223);

            /// <summary>
            /// Work coordinates (work offsets) by A axis identification number
            /// </summary>
            public static CompositeID AxisWorkOffsetAID { get; } = new CompositeID(PMControlType.NumericProperty, 224);

            /// <summary>
            /// Work coordinates (work offsets) by B axis identification number
            /// </summary>
            public static CompositeID AxisWorkOffsetBID { get; } = new CompositeID(PMControlType.NumericProperty, 225);

            /// <summary>
            /// Work coordinates (work offsets) by C axis identification number
            /// </summary>
            public static CompositeID AxisWorkOffsetCID { get; } = new CompositeID(PMControlType.NumericProperty, 226);

            /// <summary>
            /// Work coordinates (work offsets) by U axis identification number
            /// </summary>
            public static CompositeID AxisWorkOffsetUID { get; } = new CompositeID(PMControlType.NumericProperty, 227);

            /// <summary>
            /// Work coordinates (work offsets) by V axis identification number
            /// </summary>
            public static CompositeID AxisWorkOffsetVID { get; } = new CompositeID(PMControlType.NumericProperty, 228);

            /// <summary>
            /// Work coordinates (work offsets) by W axis identification number
            /// </summary>
            public static CompositeID AxisWorkOffsetWID { get; } = new CompositeID(PMControlType.NumericProperty, 229);


            /// <summary>
            /// G92 offsets by X axis identification number
            /// </summary>
            public static CompositeID AxisG92OffsetXID { get; } = new CompositeID(PMControlType.NumericProperty, 231);

            /// <summary>
            /// G92 offsets by Y axis identification number
            /// </summary>
            public static CompositeID AxisG92OffsetYID { get; } = new CompositeID(PMControlType.NumericProperty, 232);

            /// <summary>
            /// G92 offsets by Z axis identification number
            /// </summary>
            public static CompositeID AxisG92OffsetZID { get; } = new CompositeID(PMControlType.NumericProperty, 233);

            /// <summary>
            /// G92 offsets by A axis identification number
            /// </summary>
            public static CompositeID AxisG92OffsetAID { get; } = new CompositeID(PMControlType.NumericProperty, 234);

            /// <summary>
            /// G92 offsets by B axis identification number
            /// </summary>
            public static CompositeID AxisG92OffsetBID { get; } = new CompositeID(PMControlType.NumericProperty, 235);

            /// <summary>
            /// G92 offsets by C axis identification number
            /// </summary>
            public static CompositeID AxisG92OffsetCID { get; } = new CompositeID(PMControlType.NumericProperty, 236);

            /// <summary>
            /// G92 offsets by U axis identification number
            /// </summary>
            public static CompositeID AxisG92OffsetUID { get; } = new CompositeID(PMControlType.NumericProperty, 237);

            /// <summary>
            /// G92 offsets by V axis identification number
            /// </summary>
            public static CompositeID AxisG92OffsetVID { get; } = new CompositeID(PMControlType.NumericProperty, 238);

            /// <summary>
            /// G92 offsets by W axis identification number
            /// </summary>
            public static CompositeID AxisG92OffsetWID { get; } = new CompositeID(PMControlType.NumericProperty, 239);


            /// <summary>
            /// Tool offsets by X axis identification number
            /// </summary>
            public static CompositeID AxisToolOffsetXID { get; } = new CompositeID(PMControlType.NumericProperty, 241);

            /// <summary>
            /// Tool offsets by Y axis identification number
            /// </summary>
            public static CompositeID AxisToolOffsetYID { get; } = new CompositeID(PMControlType.NumericProperty, 242);

            /// <summary>
            /// Tool offsets by Z axis identification number
            /// </summary>
            public static CompositeID AxisToolOffsetZID { get; } = new CompositeID(PMControlType.NumericProperty, 243);

            /// <summary>
            /// Tool offsets by A axis identification number
            /// </summary>
            public static CompositeID AxisToolOffsetAID { get; } = new CompositeID(PMControlType.NumericProperty, 244);

            /// <summary>
            /// Tool offsets by B axis identification number
            /// </summary>
            public static CompositeID AxisToolOffsetBID { get; } = new CompositeID(PMControlType.NumericProperty, 245);

            /// <summary>
            /// Tool offsets by C axis identification number
            /// </summary>
            public static CompositeID AxisToolOffsetCID { get; } = new CompositeID(PMControlType.NumericProperty, 246);

            /// <summary>
            /// Tool offsets by U axis identification number
            /// </summary>
            public static CompositeID AxisToolOffsetUID { get; } = new CompositeID(PMControlType.NumericProperty, 247);

            /// <summary>
            /// Tool offsets by V axis identification number
            /// </summary>
            public static CompositeID AxisToolOffsetVID { get; } = new CompositeID(PMControlType.NumericProperty, 248);

            /// <summary>
            /// Tool offsets by W axis identification number
            /// </summary>
            public static CompositeID AxisToolOffsetWID { get; } = new CompositeID(PMControlType.NumericProperty, 249);

            /// <summary>
            /// X and Y axes rotation identification number
            /// </summary>
            public static CompositeID AxisXandYRotationId { get; } = new CompositeID(PMControlType.NumericProperty, 250);

            /// <summary>
            /// Work soft limit minus by X axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitXMinusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1021);

            /// <summary>
            /// Work soft limit minus by Y axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitYMinusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1022);

            /// <summary>
            /// Work soft limit minus by Z axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitZMinusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1023);

            /// <summary>
            /// Work soft limit minus by A axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitAMinusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1024);

            /// <summary>
            /// Work soft limit minus by B axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitBMinusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1025);

            /// <summary>
            /// Work soft limit minus by C axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitCMinusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1026);

            /// <summary>
            /// Work soft limit minus by U axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitUMinusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1027);

            /// <summary>
            /// Work soft limit minus by V axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitVMinusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1028);

            /// <summary>
            /// Work soft limit minus by W axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitWMinusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1029);

            /// <summary>
            /// Work soft limit plus by X axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitXPlusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1030);

            /// <summary>
            /// Work soft limit plus by Y axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitYPlusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1031);

            /// <summary>
            /// Work soft limit plus by Z axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitZPlusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1032);

            /// <summary>
            /// Work soft limit plus by A axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitAPlusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1033);

            /// <summary>
            /// Work soft limit plus by B axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitBPlusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1034);

            /// <summary>
            /// Work soft limit plus by C axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitCPlusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1035);

            /// <summary>
            /// Work soft limit plus by U axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitUPlusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1036);

            /// <summary>
            /// Work soft limit plus by V axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitVPlusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1037);

            /// <summary>
            /// Work soft limit plus by W axis identification
            /// </summary>
            public static CompositeID AxisSoftLimitWPlusWrkId { get; } = new CompositeID(PMControlType.NumericProperty, 1038);


            /// <summary>
            /// Jog rate (in G0) identification number
            /// </summary>
            public static CompositeID JogRateID { get; } = new CompositeID(PMControlType.NumericProperty, 401);

            /// <summary>
            /// Jog step identification number
            /// </summary>
            public static CompositeID JogStepID { get; } = new CompositeID(PMControlType.NumericProperty, 402);

            /// <summary>
            /// Min jog rate identification number
            /// </summary>
            public static CompositeID JogRateMinID { get; } = new CompositeID(PMControlType.NumericProperty, 403);

            /// <summary>
            /// Max jog rate identification number
            /// </summary>
            public static CompositeID JogRateMaxID { get; } = new CompositeID(PMControlType.NumericProperty, 404);

            /// <summary>
            /// Jog rate labels' ID (in client working units)
            /// </summary>
            public static CompositeID JogRateInUnitsID { get; } = new CompositeID(PMControlType.NumericProperty, 405);


            /// <summary>
            /// X Analog jog ID
            /// </summary>
            public static CompositeID JogXAnalogID { get; } = new CompositeID(PMControlType.NumericProperty, 410);

            /// <summary>
            /// Y Analog jog ID
            /// </summary>
            public static CompositeID JogYAnalogID { get; } = new CompositeID(PMControlType.NumericProperty, 411);

            /// <summary>
            /// Z Analog jog ID
            /// </summary>
            public static CompositeID JogZAnalogID { get; } = new CompositeID(PMControlType.NumericProperty, 412);

            /// <summary>
            /// A Analog jog ID
            /// </summary>
            public static CompositeID JogAAnalogID { get; } = new CompositeID(PMControlType.NumericProperty, 413);

            /// <summary>
            /// B Analog jog ID
            /// </summary>
            public static CompositeID JogBAnalogID { get; } = new CompositeID(PMControlType.NumericProperty, 414);

            /// <summary>
            /// C Analog jog ID
            /// </summary>
            public static CompositeID JogCAnalogID { get; } = new CompositeID(PMControlType.NumericProperty, 415);

            /// <summary>
            /// U Analog jog ID
            /// </summary>
            public static CompositeID JogUAnalogID { get; } = new CompositeID(PMControlType.NumericProperty, 416);

            /// <summary>
            /// V Analog jog ID
            /// </summary>
            public static CompositeID JogVAnalogID { get; } = new CompositeID(PMControlType.NumericProperty, 417);

            /// <summary>
            /// W Analog jog ID
            /// </summary>
            public static CompositeID JogWAnalogID { get; } = new CompositeID(PMControlType.NumericProperty, 418);

            /// <summary>
            /// Jog rate for current axis (very low) ID
            /// </summary>
            public static CompositeID JogCurrentAxisVeryLowID { get; } = new CompositeID(PMControlType.NumericProperty, 490);

            /// <summary>
            /// Jog rate for current axis (low) ID
            /// </summary>
            public static CompositeID JogCurrentAxisLowID { get; } = new CompositeID(PMControlType.NumericProperty, 491);

            /// <summary>
            /// Jog rate for current axis (high) ID
            /// </summary>
            public static CompositeID JogCurrentAxisMaxID { get; } = new CompositeID(PMControlType.NumericProperty, 492);

            /// <summary>
            /// Multiplier used to switch from low to high jog rate for current axis
            /// </summary>
            public static CompositeID JogCurrentAxisMultiplierID { get; } = new CompositeID(PMControlType.NumericProperty, 493);

            /// <summary>
            /// Feedrate override current percentage (0 - 100%) value ID
            /// </summary>
            public static CompositeID FRCurPercentID { get; } = new CompositeID(PMControlType.NumericProperty, 601);

            /// <summary>
            /// Current Feed rate moves per length unit / min ID
            /// </summary>
            public static CompositeID FRCurMinuteID { get; } = new CompositeID(PMControlType.NumericProperty, 602);

            /// <summary>
            /// Current Feed rate moves per length unit / rev. ID
            /// </summary>
            public static CompositeID FRCurRevID { get; } = new CompositeID(PMControlType.NumericProperty, 603);

            /// <summary>
            /// Feed rate override min (0) % value ID
            /// </summary>
            public static CompositeID FRMinID { get; } = new CompositeID(PMControlType.NumericProperty, 604);

            /// <summary>
            /// Feed rate override normal (100) % value ID
            /// </summary>
            public static CompositeID FRNormalID { get; } = new CompositeID(PMControlType.NumericProperty, 605);

            /// <summary>
            /// Feed rate override max % value ID
            /// </summary>
            public static CompositeID FRMaxID { get; } = new CompositeID(PMControlType.NumericProperty, 606);

            /// <summary>
            /// Feed rate override - Rapid rate current moves per length unit / min ID
            /// </summary>
            public static CompositeID FRRRCurMinuteID { get; } = new CompositeID(PMControlType.NumericProperty, 607);
            
            /// <summary>
            /// Feedrate override incremental value ID
            /// </summary>
            public static CompositeID FROverrideIncrementalID { get; } = new CompositeID(PMControlType.NumericProperty, 608);

            /// <summary>
            /// Feedrate of G-Code ID
            /// </summary>
            public static CompositeID FeedRateFromGcodeId { get; } = new CompositeID(PMControlType.NumericProperty, 609);
            

            /// <summary>
            /// Rapid rate override current percentage (0 - 100%) value ID
            /// </summary>
            public static CompositeID RRCurPercentID { get; } = new CompositeID(PMControlType.NumericProperty, 701);

            /// <summary>
            /// Current Rapid rate moves per length unit / min ID
            /// </summary>
            public static CompositeID RRCurMinuteID { get; } = new CompositeID(PMControlType.NumericProperty, 702);

            /// <summary>
            /// Current Rapid rate moves per length unit / rev. ID
            /// </summary>
            public static CompositeID RRCurRevID { get; } = new CompositeID(PMControlType.NumericProperty, 703);
            
            /// <summary>
            /// Rapid rate override min (5) % value ID
            /// </summary>
            public static CompositeID RRMinID { get; } = new CompositeID(PMControlType.NumericProperty, 704);

            /// <summary>
            /// Rapid rate override normal (100) % value ID
            /// </summary>
            public static CompositeID RRNormalID { get; } = new CompositeID(PMControlType.NumericProperty, 705);

            /// <summary>
            /// Rapid rate override max % value ID
            /// </summary>
            public static CompositeID RRMaxID { get; } = new CompositeID(PMControlType.NumericProperty, 706);

            /// <summary>
            /// Rapidrate override incremental value ID
            /// </summary>
            public static CompositeID RROverrideIncrementalID { get; } = new CompositeID(PMControlType.NumericProperty, 707);


            /// <summary>
            /// Spindle override current percentage (0 - 100%) value ID
            /// </summary>
            public static CompositeID SpCurPercentID { get; } = new CompositeID(PMControlType.NumericProperty, 801);

            /// <summary>
            /// Current spindle rate RPM ID
            /// </summary>
            public static CompositeID SpCurMinuteID { get; } = new CompositeID(PMControlType.NumericProperty, 802);

            /// <summary>
            /// Spindle low rate RPM ID
            /// </summary>
            public static CompositeID SpLowID { get; } = new CompositeID(PMControlType.NumericProperty, 804);

            /// <summary>
            /// Spindle normal rate RPM ID
            /// </summary>
            public static CompositeID SpNormalID { get; } = new CompositeID(PMControlType.NumericProperty, 805);

            /// <summary>
            /// Spindle high rate RPM ID
            /// </summary>
            public static CompositeID SpHighID { get; } = new CompositeID(PMControlType.NumericProperty, 806);
            
            /// <summary>
            /// Spindle override incremental value ID
            /// </summary>
            public static CompositeID SPOverrideIncrementalID { get; } = new CompositeID(PMControlType.NumericProperty, 807);

            /// <summary>
            /// Spindle speed of G-Code ID.
            /// </summary>
            public static CompositeID SpindleSpeedFromGcodeId { get; } = new CompositeID(PMControlType.NumericProperty, 808);


            /// <summary>
            /// Tool number ID
            /// </summary>
            public static CompositeID ToolNumberID { get; } = new CompositeID(PMControlType.NumericProperty, 901);

            /// <summary>
            /// Tool height ID
            /// </summary>
            public static CompositeID ToolHeightID { get; } = new CompositeID(PMControlType.NumericProperty, 902);

            /// <summary>
            /// Tool diameter ID
            /// </summary>
            public static CompositeID ToolDiamID { get; } = new CompositeID(PMControlType.NumericProperty, 903);


            /// <summary>
            /// Input port number to output file name with GCode ID.
            /// </summary>
            public static CompositeID FileGCodeOutPortID { get; } = new CompositeID(PMControlType.NumericProperty, 2101);

            /// <summary>
            /// Input port number to output file name with 3D model data (INI format) ID.
            /// </summary>
            public static CompositeID File3DPortID { get; } = new CompositeID(PMControlType.NumericProperty, 2102);

            /// <summary>
            /// Input port number to get file name with GCode to load ID.
            /// </summary>
            public static CompositeID FileGCodeInPortID { get; } = new CompositeID(PMControlType.NumericProperty, 2103);

            /// <summary>
            /// Device connection state ID.
            /// </summary>
            public static CompositeID DevConnStateID { get; } = new CompositeID(PMControlType.NumericProperty, 2104);

            /// <summary>
            /// Current number of clients connected to the device ID.
            /// </summary>
            public static CompositeID CurSrvClientsConnectedID { get; } = new CompositeID(PMControlType.NumericProperty, 2105);

            /// <summary>
            /// Current plasma module type (Arc/Oxy) ID.
            /// </summary>
            public static CompositeID CurrentModuleTypeID { get; } = new CompositeID(PMControlType.NumericProperty, 2106);

            /// <summary>
            /// State of plasma THC device connection ID.
            /// </summary>
            public static CompositeID DevTHCConnStateID { get; } = new CompositeID(PMControlType.NumericProperty, 2107);

            /// <summary>
            /// Describes which value did we change during the server wait period.
            /// </summary>
            public static CompositeID ValueToChangeID { get; } = new CompositeID(PMControlType.NumericProperty, 2108);


            /// <summary>
            /// Device license type ID.
            /// </summary>
            public static CompositeID LicenseTypeID { get; } = new CompositeID(PMControlType.NumericProperty, 2202);


            /// <summary>
            /// Pipe diameter ID 
            /// </summary>
            public static CompositeID PipeDiameterID { get; } = new CompositeID(PMControlType.NumericProperty, 3300);

            /// <summary>
            /// Pipe diameter increment value ID 
            /// </summary>
            public static CompositeID PipeDiameterIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3301);
            
            
            /// <summary>
            /// Activate output (probe) ID 
            /// </summary>
            public static CompositeID ActivateOutputID { get; } = new CompositeID(PMControlType.NumericProperty, 2301);

            /// <summary>
            /// Deactivate output (probe) ID 
            /// </summary>
            public static CompositeID DeactivateOutputID { get; } = new CompositeID(PMControlType.NumericProperty, 2302);


            /// <summary>
            /// Axis X points 
            /// </summary>
            public static CompositeID ModelAxisXId { get; } = new CompositeID(PMControlType.NumericProperty, 251);

            /// <summary>
            /// Axis Y points
            /// </summary>
            public static CompositeID ModelAxisYId { get; } = new CompositeID(PMControlType.NumericProperty, 252);

            /// <summary>
            /// Axis Z points
            /// </summary>
            public static CompositeID ModelAxisZId { get; } = new CompositeID(PMControlType.NumericProperty, 253);

            /// <summary>
            /// Axis A points
            /// </summary>
            public static CompositeID ModelAxisAId { get; } = new CompositeID(PMControlType.NumericProperty, 254);

            /// <summary>
            /// Axis B points
            /// </summary>
            public static CompositeID ModelAxisBId { get; } = new CompositeID(PMControlType.NumericProperty, 255);

            /// <summary>
            /// Axis C points
            /// </summary>
            public static CompositeID ModelAxisCId { get; } = new CompositeID(PMControlType.NumericProperty, 256);

            /// <summary>
            /// Axis U points
            /// </summary>
            public static CompositeID ModelAxisUId { get; } = new CompositeID(PMControlType.NumericProperty, 257);

            /// <summary>
            /// Axis V points
            /// </summary>
            public static CompositeID ModelAxisVId { get; } = new CompositeID(PMControlType.NumericProperty, 258);

            /// <summary>
            /// Axis W points
            /// </summary>
            public static CompositeID ModelAxisWId { get; } = new CompositeID(PMControlType.NumericProperty, 259);


            /// <summary>
            /// Button to set loaded file's GCode to first line in GCode Panel ID
            /// </summary>
            public static CompositeID BtnGCodeFirstLineID { get; } = new CompositeID(PMControlType.Button, 101);

            /// <summary>
            /// Button to scroll in loaded file's GCode up by 10 lines ID
            /// </summary>
            public static CompositeID BtnGCodeFastLineUpID { get; } = new CompositeID(PMControlType.Button, 102);

            /// <summary>
            /// Button to scroll in loaded file's GCode up by one line ID
            /// </summary>
            public static CompositeID BtnGCodeOneLineUpID { get; } = new CompositeID(PMControlType.Button, 103);

            /// <summary>
            /// Button to scroll in loaded file's GCode down by one line ID
            /// </summary>
            public static CompositeID BtnGCodeOneLineDownID { get; } = new CompositeID(PMControlType.Button, 104);

            /// <summary>
            /// Button to scroll in loaded file's GCode down by 10 lines ID
            /// </summary>
            public static CompositeID BtnGCodeFastLineDownID { get; } = new CompositeID(PMControlType.Button, 105);

            /// <summary>
            /// Button to set loaded file's GCode to last line in GCode Panel ID
            /// </summary>
            public static CompositeID BtnGCodeLastLineID { get; } = new CompositeID(PMControlType.Button, 106);

            /// <summary>
            /// Button to enter and execute MDI command ID
            /// </summary>
            public static CompositeID BtnMDIEnterID { get; } = new CompositeID(PMControlType.Button, 107);

            /// <summary>
            /// Button to jump to the previous contour ID
            /// </summary>
            public static CompositeID BtnGCodePrevContourID { get; } = new CompositeID(PMControlType.Button, 115);

            /// <summary>
            /// Button to jump to the next contour ID
            /// </summary>
            public static CompositeID BtnGCodeNextContourID { get; } = new CompositeID(PMControlType.Button, 116);


            /// <summary>
            /// Button to load a new GCode file to server ID
            /// </summary>
            public static CompositeID BtnLoadGCodeID { get; } = new CompositeID(PMControlType.Button, 108);

            /// <summary>
            /// Button to edit GCode ID
            /// </summary>
            public static CompositeID BtnEditGCodeID { get; } = new CompositeID(PMControlType.Button, 110);

            /// <summary>
            /// Button to close GCode ID
            /// </summary>
            public static CompositeID BtnCloseGCodeID { get; } = new CompositeID(PMControlType.Button, 111);

            /// <summary>
            /// Button to calculate time of GCode execution ID
            /// </summary>
            public static CompositeID BtnCalculateTimeID { get; } = new CompositeID(PMControlType.Button, 112);

            /// <summary>
            /// Button to start new GCode program from scratch ID
            /// </summary>
            public static CompositeID BtnNewGCodeID { get; } = new CompositeID(PMControlType.Button, 113);

            /// <summary>
            /// Button to load recently opened GCode file (of those listed) ID
            /// </summary>
            public static CompositeID BtnLoadRecentGCodeID { get; } = new CompositeID(PMControlType.Button, 114);

            /// <summary>
            /// Button to set any line of currently loaded GCode file to be executed first one upon pressing 'Start' button ID
            /// </summary>
            public static CompositeID BtnSetCurrentLineToExecuteID { get; } = new CompositeID(PMControlType.Button, 117);

            /// <summary>
            /// Button to start calculating required GCode execution time from selected line to the end of the file.
            /// </summary>
            public static CompositeID BtnGcodeRewindId { get; } = new CompositeID(PMControlType.Button, 118);

            /// <summary>
            /// Button to clear GCode cache ID
            /// </summary>
            public static CompositeID BtnClearGCodeCacheID { get; } = new CompositeID(PMControlType.Button, 150);


            /// <summary>
            /// Button to set zero position for X axis ID
            /// </summary>
            public static CompositeID BtnZeroXID { get; } = new CompositeID(PMControlType.Button, 201);

            /// <summary>
            /// Button to set zero position for Y axis ID
            /// </summary>
            public static CompositeID BtnZeroYID { get; } = new CompositeID(PMControlType.Button, 202);

            /// <summary>
            /// Button to set zero position for Z axis ID
            /// </summary>
            public static CompositeID BtnZeroZID { get; } = new CompositeID(PMControlType.Button, 203);

            /// <summary>
            /// Button to set zero position for A axis ID
            /// </summary>
            public static CompositeID BtnZeroAID { get; } = new CompositeID(PMControlType.Button, 204);

            /// <summary>
            /// Button to set zero position for B axis ID
            /// </summary>
            public static CompositeID BtnZeroBID { get; } = new CompositeID(PMControlType.Button, 205);

            /// <summary>
            /// Button to set zero position for C axis ID
            /// </summary>
            public static CompositeID BtnZeroCID { get; } = new CompositeID(PMControlType.Button, 206);

            /// <summary>
            /// Button to set zero position for U axis ID
            /// </summary>
            public static CompositeID BtnZeroUID { get; } = new CompositeID(PMControlType.Button, 207);

            /// <summary>
            /// Button to set zero position for V axis ID
            /// </summary>
            public static CompositeID BtnZeroVID { get; } = new CompositeID(PMControlType.Button, 208);

            /// <summary>
            /// Button to set zero position for W axis ID
            /// </summary>
            public static CompositeID BtnZeroWID { get; } = new CompositeID(PMControlType.Button, 209);


            /// <summary>
            /// Button to set actual home position for all axes ID
            /// </summary>
            public static CompositeID BtnHomingAndZeroID { get; } = new CompositeID(PMControlType.Button, 210);

            /// <summary>
            /// Button to set all axes to defined home position ID
            /// </summary>
            public static CompositeID BtnHomingID { get; } = new CompositeID(PMControlType.Button, 211);

            /// <summary>
            /// Button to set coordinates in machine coordinates units ((not work coordinates i.e. G54, G55, etc.)) ID
            /// </summary>
            public static CompositeID BtnMCoordID { get; } = new CompositeID(PMControlType.Button, 212);

            /// <summary>
            /// Button to switch between work or machine soft limits ID
            /// </summary>
            public static CompositeID BtnSoftLimitsID { get; } = new CompositeID(PMControlType.Button, 213);


            /// <summary>
            /// Button to move X axis to defined home position ID
            /// </summary>
            public static CompositeID BtnHomeXID { get; } = new CompositeID(PMControlType.Button, 214);

            /// <summary>
            /// Button to move Y axis to defined home position ID
            /// </summary>
            public static CompositeID BtnHomeYID { get; } = new CompositeID(PMControlType.Button, 215);

            /// <summary>
            /// Button to move Z axis to defined home position ID
            /// </summary>
            public static CompositeID BtnHomeZID { get; } = new CompositeID(PMControlType.Button, 216);

            /// <summary>
            /// Button to move A axis to defined home position ID
            /// </summary>
            public static CompositeID BtnHomeAID { get; } = new CompositeID(PMControlType.Button, 217);

            /// <summary>
            /// Button to move B axis to defined home position ID
            /// </summary>
            public static CompositeID BtnHomeBID { get; } = new CompositeID(PMControlType.Button, 218);

            /// <summary>
            /// Button to move C axis to defined home position ID
            /// </summary>
            public static CompositeID BtnHomeCID { get; } = new CompositeID(PMControlType.Button, 219);

            /// <summary>
            /// Button to move U axis to defined home position ID
            /// </summary>
            public static CompositeID BtnHomeUID { get; } = new CompositeID(PMControlType.Button, 220);

            /// <summary>
            /// Button to move V axis to defined home position ID
            /// </summary>
            public static CompositeID BtnHomeVID { get; } = new CompositeID(PMControlType.Button, 221);

            /// <summary>
            /// Button to move W axis to defined home position ID
            /// </summary>
            public static CompositeID BtnHomeWID { get; } = new CompositeID(PMControlType.Button, 222);


            /// <summary>
            /// Button for the first alignment position ID
            /// </summary>
            public static CompositeID BtnFirstAlignmentPositionId { get; } = new CompositeID(PMControlType.Button, 223);

            /// <summary>
            /// Button for the second alignment position ID
            /// </summary>
            public static CompositeID BtnSecondAlignmentPositionId { get; } = new CompositeID(PMControlType.Button, 224);

            /// <summary>
            /// Button to clear alignment ID
            /// </summary>
            public static CompositeID BtnClearAlignmentId { get; } = new CompositeID(PMControlType.Button, 225);


            /// <summary>
            /// Move half X axis to defined position ID
            /// </summary>
            public static CompositeID BtnHalfXId { get; } = new CompositeID(PMControlType.Button, 226);

            /// <summary>
            /// Move half Y axis to defined position ID
            /// </summary>
            public static CompositeID BtnHalfYId { get; } = new CompositeID(PMControlType.Button, 227);

            /// <summary>
            /// Move half Z axis to defined position ID
            /// </summary>
            public static CompositeID BtnHalfZId { get; } = new CompositeID(PMControlType.Button, 228);

            /// <summary>
            /// Move half A axis to defined position ID
            /// </summary>
            public static CompositeID BtnHalfAId { get; } = new CompositeID(PMControlType.Button, 229);

            /// <summary>
            /// Move half B axis to defined position ID
            /// </summary>
            public static CompositeID BtnHalfBId { get; } = new CompositeID(PMControlType.Button, 230);

            /// <summary>
            /// Move half C axis to defined position ID
            /// </summary>
            public static CompositeID BtnHalfCId { get; } = new CompositeID(PMControlType.Button, 231);

            /// <summary>
            /// Move half U axis to defined position ID
            /// </summary>
            public static CompositeID BtnHalfUId { get; } = new CompositeID(PMControlType.Button, 232);

            /// <summary>
            /// Move half V axis to defined position ID
            /// </summary>
            public static CompositeID BtnHalfVId { get; } = new CompositeID(PMControlType.Button, 233);

            /// <summary>
            /// Move half W axis to defined position ID
            /// </summary>
            public static CompositeID BtnHalfWId { get; } = new CompositeID(PMControlType.Button, 234);

            /// <summary>
            /// Move Z axis to defined safe position ID
            /// </summary>
            public static CompositeID BtnSafeZId { get; } = new CompositeID(PMControlType.Button, 235);



            /// <summary>
            /// Button to set respective 3D preview mode to 'rotate' ID
            /// </summary>
            public static CompositeID BtnSetRotateModeID { get; } = new CompositeID(PMControlType.Button, 1001);

            /// <summary>
            /// Button to set respective 3D preview mode to 'move' ID
            /// </summary>
            public static CompositeID BtnSetMoveModeID { get; } = new CompositeID(PMControlType.Button, 1002);
            
            /// <summary>
            /// Button to move 3D preview upwards ID
            /// </summary>
            public static CompositeID BtnUp3DID { get; } = new CompositeID(PMControlType.Button, 1003);

            /// <summary>
            /// Button to move 3D preview downwards ID
            /// </summary>
            public static CompositeID BtnDown3DID { get; } = new CompositeID(PMControlType.Button, 1004);

            /// <summary>
            /// Button to move 3D preview to the left ID
            /// </summary>
            public static CompositeID BtnLeft3DID { get; } = new CompositeID(PMControlType.Button, 1005);

            /// <summary>
            /// Button to move 3D preview to the right ID
            /// </summary>
            public static CompositeID BtnRight3DID { get; } = new CompositeID(PMControlType.Button, 1006);

            /// <summary>
            /// Button to center 3D preview ID
            /// </summary>
            public static CompositeID BtnReset3DID { get; } = new CompositeID(PMControlType.Button, 1007);

            /// <summary>
            /// Button to zoom in 3D preview ID
            /// </summary>
            public static CompositeID BtnZoom3DInID { get; } = new CompositeID(PMControlType.Button, 1008);

            /// <summary>
            /// Button to zoom out 3D preview ID
            /// </summary>
            public static CompositeID BtnZoom3DOutID { get; } = new CompositeID(PMControlType.Button, 1009);

            /// <summary>
            /// Button to zero all axes ID
            /// </summary>
            public static CompositeID BtnZeroAllAxesID { get; } = new CompositeID(PMControlType.Button, 1010);

            /// <summary>
            /// Button to switch 3D preview mode to right ID
            /// </summary>
            public static CompositeID BtnReset3DRightID { get; } = new CompositeID(PMControlType.Button, 1011);

            /// <summary>
            /// Button to switch 3D preview mode to forward ID
            /// </summary>
            public static CompositeID BtnReset3DForwardID { get; } = new CompositeID(PMControlType.Button, 1012);

            /// <summary>
            /// Button to switch 3D preview mode to perspective ID
            /// </summary>
            public static CompositeID BtnReset3DPerspectiveID { get; } = new CompositeID(PMControlType.Button, 1013);

            /// <summary>
            /// Button to increase value ID
            /// </summary>
            public static CompositeID BtnIncreaseValueID { get; } = new CompositeID(PMControlType.Button, 1014);

            /// <summary>
            /// Button to decrease value ID
            /// </summary>
            public static CompositeID BtnDecreaseValueID { get; } = new CompositeID(PMControlType.Button, 1015);

            /// <summary>
            /// Button to zero current axis ID
            /// </summary>
            public static CompositeID BtnZeroCurrentAxisID { get; } = new CompositeID(PMControlType.Button, 1016);

            /// <summary>
            /// Button to switch control panel to the 'Step' or 'Panel' mode ID
            /// </summary>
            public static CompositeID BtnJogModeToggleID { get; } = new CompositeID(PMControlType.Button, 1017);
            
            /// <summary>
            /// Button to switch to current axe jog speed to very low ID
            /// </summary>
            public static CompositeID BtnSetJogSpeedVeryLowID { get; } = new CompositeID(PMControlType.Button, 1018);
            
            /// <summary>
            /// Button to switch to current axe jog speed to low ID
            /// </summary>
            public static CompositeID BtnSetJogSpeedLowID { get; } = new CompositeID(PMControlType.Button, 1019);

            /// <summary>
            /// Button to switch to current axe jog speed to max ID
            /// </summary>
            public static CompositeID BtnSetJogSpeedMaxID { get; } = new CompositeID(PMControlType.Button, 1020);

            /// <summary>
            /// Execute Macro 1
            /// </summary>
            public static CompositeID BtnExecuteMacro1ID { get; } = new CompositeID(PMControlType.Button, 1030);
            /// <summary>
            /// Execute Macro 2
            /// </summary>
            public static CompositeID BtnExecuteMacro2ID { get; } = new CompositeID(PMControlType.Button, 1031);
            /// <summary>
            /// Execute Macro 3
            /// </summary>
            public static CompositeID BtnExecuteMacro3ID { get; } = new CompositeID(PMControlType.Button, 1032);
            /// <summary>
            /// Execute Macro 4
            /// </summary>
            public static CompositeID BtnExecuteMacro4ID { get; } = new CompositeID(PMControlType.Button, 1033);
            /// <summary>
            /// Execute Macro 5
            /// </summary>
            public static CompositeID BtnExecuteMacro5ID { get; } = new CompositeID(PMControlType.Button, 1034);
            /// <summary>
            /// Execute Macro 6
            /// </summary>
            public static CompositeID BtnExecuteMacro6ID { get; } = new CompositeID(PMControlType.Button, 1035);
            /// <summary>
            /// Execute Macro 7
            /// </summary>
            public static CompositeID BtnExecuteMacro7ID { get; } = new CompositeID(PMControlType.Button, 1036);
            /// <summary>
            /// Execute Macro 8
            /// </summary>
            public static CompositeID BtnExecuteMacro8ID { get; } = new CompositeID(PMControlType.Button, 1037);
            /// <summary>
            /// Execute Macro 9
            /// </summary>
            public static CompositeID BtnExecuteMacro9ID { get; } = new CompositeID(PMControlType.Button, 1038);
            /// <summary>
            /// Execute Macro 10
            /// </summary>
            public static CompositeID BtnExecuteMacro10ID { get; } = new CompositeID(PMControlType.Button, 1039);

            /// <summary>
            /// Switch between 'continuous', 'incremental' and 'cycle-step' jog control mode ID
            /// </summary>
            public static CompositeID BtnJogIncCycleStepSwitcherId { get; } = new CompositeID(PMControlType.Button, 1040);

            /// <summary>
            /// Homing half axis button
            /// </summary>
            public static CompositeID BtnHalfCurrentAxis { get; } = new CompositeID(PMControlType.Button, 1041);

            /// <summary>
            /// Button to debug service ERR messages
            /// </summary>
            public static CompositeID BtnDebugSrvErrorID { get; } = new CompositeID(PMControlType.Button, 3999);

            /// <summary>
            /// Button to debug service MSG messages
            /// </summary>
            public static CompositeID BtnDebugSrvMsgID { get; } = new CompositeID(PMControlType.Button, 4000);


            /// <summary>
            /// Current status ID
            /// </summary>
            public static CompositeID CurrentStatusID { get; } = new CompositeID(PMControlType.TextLabel, 1);

            /// <summary>
            /// Current profile ID
            /// </summary>
            public static CompositeID CurrentProfileID { get; } = new CompositeID(PMControlType.TextLabel, 2);

            /// <summary>
            /// Service warning ID
            /// </summary>
            public static CompositeID SrvWarningID { get; } = new CompositeID(PMControlType.TextLabel, 3);


            /// <summary>
            /// GCode user input ID
            /// </summary>
            public static CompositeID GCodeToEnterID { get; } = new CompositeID(PMControlType.TextLabel, 101);

            /// <summary>
            /// File path ID
            /// </summary>
            public static CompositeID FilePathID { get; } = new CompositeID(PMControlType.TextLabel, 102);

            /// <summary>
            /// Service error ID
            /// </summary>
            public static CompositeID SrvErrorID { get; } = new CompositeID(PMControlType.TextLabel, 103);

            /// <summary>
            /// Service version ID
            /// </summary>
            public static CompositeID SrvVersionID { get; } = new CompositeID(PMControlType.TextLabel, 104);


            /// <summary>
            /// Current device  name ID
            /// </summary>
            public static CompositeID CurDeviceID { get; } = new CompositeID(PMControlType.TextLabel, 200);

            /// <summary>
            /// All devices names ID
            /// </summary>
            public static CompositeID AllDevicesID { get; } = new CompositeID(PMControlType.TextLabel, 201);

            /// <summary>
            /// Server name
            /// </summary>
            public static CompositeID SrvNameID { get; } = new CompositeID(PMControlType.TextLabel, 202);

            /// <summary>
            /// Server configuration internal name ID
            /// </summary>
            public static CompositeID SrvConfigID { get; } = new CompositeID(PMControlType.TextLabel, 203);

            /// <summary>
            /// Device network settings
            /// </summary>
            public static CompositeID DevNetworkSettingsID { get; } = new CompositeID(PMControlType.TextLabel, 204);
            
            /// <summary>
            /// G-Code modal state ID
            /// </summary>
            public static CompositeID CurModalStateID { get; } = new CompositeID(PMControlType.TextLabel, 207);

            /// <summary>
            /// Tool table configuration ID
            /// </summary>
            public static CompositeID ToolTableConfigID { get; } = new CompositeID(PMControlType.TextLabel, 209);

            /// <summary>
            /// Server locale name ID
            /// </summary>
            public static CompositeID ServerLocaleID { get; } = new CompositeID(PMControlType.TextLabel, 210);

            /// <summary>
            /// Change device name ID
            /// </summary>
            public static CompositeID ChangeDeviceNameId { get; } = new CompositeID(PMControlType.TextLabel, 211);


            /// <summary>
            /// Device license key ID
            /// </summary>
            public static CompositeID DevLicenseKeyID { get; } = new CompositeID(PMControlType.TextLabel, 300);

            /// <summary>
            /// Device license state ID
            /// </summary>
            public static CompositeID DevLicenseStateID { get; } = new CompositeID(PMControlType.TextLabel, 301);



            /// <summary>
            /// Reflect 'Homing' state on light emitting diode for X axis ID
            /// </summary>
            public static CompositeID LEDHomingXStateID { get; } = new CompositeID(PMControlType.Led, 214);

            /// <summary>
            /// Reflect 'Homing' state on light emitting diode for Y axis ID
            /// </summary>
            public static CompositeID LEDHomingYStateID { get; } = new CompositeID(PMControlType.Led, 215);

            /// <summary>
            /// Reflect 'Homing' state on light emitting diode for Z axis ID
            /// </summary>
            public static CompositeID LEDHomingZStateID { get; } = new CompositeID(PMControlType.Led, 216);

            /// <summary>
            /// Reflect 'Homing' state on light emitting diode for A axis ID
            /// </summary>
            public static CompositeID LEDHomingAStateID { get; } = new CompositeID(PMControlType.Led, 217);

            /// <summary>
            /// Reflect 'Homing' state on light emitting diode for B axis ID
            /// </summary>
            public static CompositeID LEDHomingBStateID { get; } = new CompositeID(PMControlType.Led, 218);

            /// <summary>
            /// Reflect 'Homing' state on light emitting diode for C axis ID
            /// </summary>
            public static CompositeID LEDHomingCStateID { get; } = new CompositeID(PMControlType.Led, 219);

            /// <summary>
            /// Reflect 'Homing' state on light emitting diode for U axis ID
            /// </summary>
            public static CompositeID LEDHomingUStateID { get; } = new CompositeID(PMControlType.Led, 220);

            /// <summary>
            /// Reflect 'Homing' state on light emitting diode for V axis ID
            /// </summary>
            public static CompositeID LEDHomingVStateID { get; } = new CompositeID(PMControlType.Led, 221);

            /// <summary>
            /// Reflect 'Homing' state on light emitting diode for W axis ID
            /// </summary>
            public static CompositeID LEDHomingWStateID { get; } = new CompositeID(PMControlType.Led, 222);


            /// <summary>
            /// Reflect 'Current server Units' state on light emitting diode ID
            /// </summary>
            public static CompositeID LEDCurrentServerUnitsID { get; } = new CompositeID(PMControlType.Led, 1101);


            /// <summary>
            /// Reflect 'Tool change' state on light emitting diode ID
            /// </summary>
            public static CompositeID LEDToolChangeID { get; } = new CompositeID(PMControlType.Led, 901);





            /// <summary>
            /// Reflect 'File is loading' state on light emitting diode ID
            /// </summary>
            public static CompositeID LEDFileLoadingID { get; } = new CompositeID(PMControlType.Led, 2101);

            /// <summary>
            /// Reflect 'GCode file is running' state on light emitting diode ID
            /// </summary>
            public static CompositeID LEDGCodeRunningID { get; } = new CompositeID(PMControlType.Led, 2102);

            /// <summary>
            /// Reflect 'File is processing' state on light emitting diode ID
            /// </summary>
            public static CompositeID LEDFileProcessingID { get; } = new CompositeID(PMControlType.Led, 2103);

            /// <summary>
            /// Reflect 'MDI is running' state on light emitting diode ID
            /// </summary>
            public static CompositeID LEDMDIRunningID { get; } = new CompositeID(PMControlType.Led, 2104);

            /// <summary>
            /// LED spindle changing ID.
            /// </summary>
            public static CompositeID LedSpindleChangingId { get; } = new CompositeID(PMControlType.Led, 809);


            /// <summary>
            /// Button which gets user's reply to a service question regarding performing a generic action ID
            /// </summary>
            public static CompositeID BtnGenericActionConfirmationId { get; } = new CompositeID(PMControlType.Button, 10000);

            /// <summary>
            /// Button which reject user's reply to a service question regarding performing a generic action ID
            /// </summary>
            public static CompositeID BtnGenericActionRejectionId { get; } = new CompositeID(PMControlType.Button, 10001);





            /// <summary>
            /// Cancel identification number.
            /// </summary>
            public static CompositeID BtnCancelID { get; } = new CompositeID(PMControlType.Button, 2101);

            /// <summary>
            /// Shutdown server identification number.
            /// </summary>
            public static CompositeID BtnShutdownServerID { get; } = new CompositeID(PMControlType.Button, 2102);

            /// <summary>
            /// Default device configuration button ID.
            /// </summary>
            public static CompositeID BtnSetDefaultDeviceConfigId { get; } = new CompositeID(PMControlType.Button, 2103);

            /// <summary>
            /// Change the current tolerance to the new one (arc voltage module).
            /// </summary>
            public static CompositeID CVToleranceID { get; } = new CompositeID(PMControlType.NumericProperty, 11002);

            /// <summary>
            /// Sets a part of status bar and 3d-model to work with.
            /// </summary>
            public static CompositeID FeedrateInitId { get; } = new CompositeID(PMControlType.NumericProperty, 11003);



            /// <summary>
            /// Start button ID
            /// </summary>
            public static CompositeID BtnMachineStartID { get; } = new CompositeID(PMControlType.Button, 301);

            /// <summary>
            /// 'Hold' button ID
            /// </summary>
            public static CompositeID BtnMachineStopID { get; } = new CompositeID(PMControlType.Button, 303);

            /// <summary>
            /// Enable 'Machine on' button ID
            /// </summary>
            public static CompositeID BtnMachineEnableID { get; } = new CompositeID(PMControlType.Button, 305);

            /// <summary>
            /// Set start line for GCode running button ID
            /// </summary>
            public static CompositeID BtnGCodeStartLineID { get; } = new CompositeID(PMControlType.Button, 308);

            /// <summary>
            /// Launch the GCode program in reverse order ID
            /// </summary>
            public static CompositeID BtnGCodeReverseRunID { get; } = new CompositeID(PMControlType.Button, 309);

            /// <summary>
            /// Execute single GCode line ID
            /// </summary>
            public static CompositeID BtnGCodeExecuteLineID { get; } = new CompositeID(PMControlType.Button, 310);



            /// <summary>
            /// Button to move all axes to zero position ID
            /// </summary>
            public static CompositeID BtnJogZeroID { get; } = new CompositeID(PMControlType.Button, 401);
            
            /// <summary>
            /// Button to intiate X axis jogging in minus direction ID
            /// </summary>
            public static CompositeID BtnJogXMinusID { get; } = new CompositeID(PMControlType.Button, 402);
            
            /// <summary>
            /// Button to intiate X axis jogging in plus direction ID
            /// </summary>
            public static CompositeID BtnJogXPlusID { get; } = new CompositeID(PMControlType.Button, 403);
            
            /// <summary>
            /// Button to intiate Y axis jogging in minus direction ID
            /// </summary>
            public static CompositeID BtnJogYMinusID { get; } = new CompositeID(PMControlType.Button, 404);
            
            /// <summary>
            /// Button to intiate Y axis jogging in plus direction ID
            /// </summary>
            public static CompositeID BtnJogYPlusID { get; } = new CompositeID(PMControlType.Button, 405);
            
            /// <summary>
            /// Button to intiate Z axis jogging in minus direction ID
            /// </summary>
            public static CompositeID BtnJogZMinusID { get; } = new CompositeID(PMControlType.Button, 406);
            
            /// <summary>
            /// Button to intiate Z axis jogging in plus direction ID
            /// </summary>
            public static CompositeID BtnJogZPlusID { get; } = new CompositeID(PMControlType.Button, 407);
            
            /// <summary>
            /// Button to intiate A axis jogging in minus direction ID
            /// </summary>
            public static CompositeID BtnJogAMinusID { get; } = new CompositeID(PMControlType.Button, 408);
            
            /// <summary>
            /// Button to intiate A axis jogging in plus direction ID
            /// </summary>
            public static CompositeID BtnJogAPlusID { get; } = new CompositeID(PMControlType.Button, 409);
            
            /// <summary>
            /// Button to intiate B axis jogging in minus direction ID
            /// </summary>
            public static CompositeID BtnJogBMinusID { get; } = new CompositeID(PMControlType.Button, 410);
            
            /// <summary>
            /// Button to intiate B axis jogging in plus direction ID
            /// </summary>
            public static CompositeID BtnJogBPlusID { get; } = new CompositeID(PMControlType.Button, 411);
            
            /// <summary>
            /// Button to intiate C axis jogging in minus direction ID
            /// </summary>
            public static CompositeID BtnJogCMinusID { get; } = new CompositeID(PMControlType.Button, 412);
            
            /// <summary>
            /// Button to intiate C axis jogging in plus direction ID
            /// </summary>
            public static CompositeID BtnJogCPlusID { get; } = new CompositeID(PMControlType.Button, 413);
            
            /// <summary>
            /// Button to intiate U axis jogging in minus direction ID
            /// </summary>
            public static CompositeID BtnJogUMinusID { get; } = new CompositeID(PMControlType.Button, 414);
            
            /// <summary>
            /// Button to intiate U axis jogging in plus direction ID
            /// </summary>
            public static CompositeID BtnJogUPlusID { get; } = new CompositeID(PMControlType.Button, 415);

            /// <summary>
            /// Button to intiate V axis jogging in minus direction ID
            /// </summary>
            public static CompositeID BtnJogVMinusID { get; } = new CompositeID(PMControlType.Button, 416);
            
            /// <summary>
            /// Button to intiate V axis jogging in plus direction ID
            /// </summary>
            public static CompositeID BtnJogVPlusID { get; } = new CompositeID(PMControlType.Button, 417);
            
            /// <summary>
            /// Button to intiate W axis jogging in minus direction ID
            /// </summary>
            public static CompositeID BtnJogWMinusID { get; } = new CompositeID(PMControlType.Button, 418);
            
            /// <summary>
            /// Button to intiate W axis jogging in plus direction ID
            /// </summary>
            public static CompositeID BtnJogWPlusID { get; } = new CompositeID(PMControlType.Button, 419);
            
            /// <summary>
            /// Button to decrease jog rate ID
            /// </summary>
            public static CompositeID BtnJRMinusID { get; } = new CompositeID(PMControlType.Button, 422);
            
            /// <summary>
            /// Button to increase jog rate ID
            /// </summary>
            public static CompositeID BtnJRPlusID { get; } = new CompositeID(PMControlType.Button, 423);
            
            /// <summary>
            /// Button to set jogging mode as 'Incremental' ID
            /// </summary>
            public static CompositeID BtnJogModeIncID { get; } = new CompositeID(PMControlType.Button, 424);
            
            /// <summary>
            /// Button to set jogging moded as 'Continuous' ID
            /// </summary>
            public static CompositeID BtnJogModeContID { get; } = new CompositeID(PMControlType.Button, 426);

            /// <summary>
            /// Button to toggle jog rate labels ID
            /// </summary>
            public static CompositeID BtnJogUnitsModeID { get; } = new CompositeID(PMControlType.Button, 428);



            /// <summary>
            /// Button to probe Z axis ID
            /// </summary>
            public static CompositeID BtnProbeZID { get; } = new CompositeID(PMControlType.Button, 501);
            
            /// <summary>
            /// Button to probe X axis (-) ID
            /// </summary>
            public static CompositeID BtnProbeXMinusID { get; } = new CompositeID(PMControlType.Button, 502);
            
            /// <summary>
            /// Button to probe X axis (+) ID
            /// </summary>
            public static CompositeID BtnProbeXPlusID { get; } = new CompositeID(PMControlType.Button, 503);
            
            /// <summary>
            /// Button to probe Y axis (-) ID
            /// </summary>
            public static CompositeID BtnProbeYMinusID { get; } = new CompositeID(PMControlType.Button, 504);
            
            /// <summary>
            /// Button to probe Y axis (+) ID
            /// </summary>
            public static CompositeID BtnProbeYPlusID { get; } = new CompositeID(PMControlType.Button, 505);



            /// <summary>
            /// Button to increase feed rate override (in respect to Step above) ID
            /// </summary>
            public static CompositeID BtnFRPlusID { get; } = new CompositeID(PMControlType.Button, 601);

            /// <summary>
            /// Button to dcrease feed rate override (in respect to Step above) ID
            /// </summary>
            public static CompositeID BtnFRMinusID { get; } = new CompositeID(PMControlType.Button, 602);

            /// <summary>
            /// Set initial feed rate override amount (typically 0%) ID
            /// </summary>
            public static CompositeID BtnFRMinID { get; } = new CompositeID(PMControlType.Button, 603);

            /// <summary>
            /// Set feed rate override to 'Normal' (100%) ID
            /// </summary>
            public static CompositeID BtnFRNormalID { get; } = new CompositeID(PMControlType.Button, 604);
            
            /// <summary>
            /// Set feed rate override to 'Max' ID
            /// </summary>
            public static CompositeID BtnFRMaxID { get; } = new CompositeID(PMControlType.Button, 605);

            /// <summary>
            /// Lock (synchronize) feed rate override and spindle rate override controls ID.
            /// </summary>
            public static CompositeID BtnLockFroSroId { get; } = new CompositeID(PMControlType.Button, 606);

            /// <summary>
            /// Button to increase rapid rate override (as per step above) ID
            /// </summary>
            public static CompositeID BtnRRPlusID { get; } = new CompositeID(PMControlType.Button, 701);

            /// <summary>
            /// Button to decrease rapid rate override (as per step above) ID
            /// </summary>
            public static CompositeID BtnRRMinusID { get; } = new CompositeID(PMControlType.Button, 702);

            /// <summary>
            /// Button to set rapid rate override to its initial state (5%) ID
            /// </summary>
            public static CompositeID BtnRRMinID { get; } = new CompositeID(PMControlType.Button, 703);
            
            /// <summary>
            /// Button to set rapid rate override to its max state (see STATUS.cfg 'max_RR_speed') ID
            /// </summary>
            public static CompositeID BtnRRMaxID { get; } = new CompositeID(PMControlType.Button, 705);




            /// <summary>
            /// Button to decrease spindle speed override (as set at Step above) ID
            /// </summary>
            public static CompositeID BtnSpMinusID { get; } = new CompositeID(PMControlType.Button, 801);

            /// <summary>
            /// Button to increase spindle speed override (as set at Step above) ID
            /// </summary>
            public static CompositeID BtnSpPlusID { get; } = new CompositeID(PMControlType.Button, 802);
            
            /// <summary>
            /// Button to contiue spindle rotation with clockish wise ID
            /// </summary>
            public static CompositeID BtnSpCWID { get; } = new CompositeID(PMControlType.Button, 803);
            
            /// <summary>
            /// Button to contiue spindle rotation with counter clockish wise ID
            /// </summary>
            public static CompositeID BtnSpCCWID { get; } = new CompositeID(PMControlType.Button, 804);
            
            /// <summary>
            /// Button to set spindle speed override to 'Normal' ID
            /// </summary>
            public static CompositeID BtnSpNormalID { get; } = new CompositeID(PMControlType.Button, 805);

            /// <summary>
            /// Button to toggle spindle state ID
            /// </summary>
            public static CompositeID BtnSpToggleID { get; } = new CompositeID(PMControlType.Button, 806);

            /// <summary>
            /// Button to activate flood cooling state ID
            /// </summary>
            public static CompositeID BtnFloodToggleID { get; } = new CompositeID(PMControlType.Button, 807);

            /// <summary>
            /// Button to activate mist cooling state ID
            /// </summary>
            public static CompositeID BtnMistToggleID { get; } = new CompositeID(PMControlType.Button, 808);


            /// <summary>
            /// Button to decrease pipe diameter value ID
            /// </summary>
            public static CompositeID BtnPipeDiameterMinusID { get; } = new CompositeID(PMControlType.Button, 3300);

            /// <summary>
            /// Button to increase pipe diameter value ID
            /// </summary>
            public static CompositeID BtnPipeDiameterPlusID { get; } = new CompositeID(PMControlType.Button, 3301);


            /// <summary>
            /// Indicates that plasma THC/THC Lite devices are connected or not
            /// </summary>
            public static CompositeID PlasmaTHCAllDevicesID { get; } = new CompositeID(PMControlType.TextLabel, 205);

            /// <summary>
            /// Selected Plasma THC/THC lite device
            /// </summary>
            public static CompositeID PlasmaTHCSelectedDeviceID { get; } = new CompositeID(PMControlType.TextLabel, 206);

            /// <summary>
            /// Plasma THC/THC lite network settings
            /// </summary>
            public static CompositeID PlasmaDevTHCNetworkSettingsID { get; } = new CompositeID(PMControlType.TextLabel, 208);




            /// <summary>
            /// Reflect 'THC/THC lite move enable' state on light emitting diode ID
            /// </summary>
            public static CompositeID PlasmaLedTHCMoveEnable { get; } = new CompositeID(PMControlType.Led, 3000);

            /// <summary>
            /// Reflect 'THC/THC lite regulation enable' state on light emitting diode ID
            /// </summary>
            public static CompositeID PlasmaLedTHCRegEnable { get; } = new CompositeID(PMControlType.Led, 3001);

            /// <summary>
            /// Reflect 'THC/THC lite torch on' state on light emitting diode ID
            /// </summary>
            public static CompositeID PlasmaLedTHCTorchOn { get; } = new CompositeID(PMControlType.Led, 3002);

            /// <summary>
            /// Reflect 'THC/THC lite arc ok' state on light emitting diode ID
            /// </summary>
            public static CompositeID PlasmaLedTHCArcOk { get; } = new CompositeID(PMControlType.Led, 3003);

            /// <summary>
            /// Reflect 'THC/THC lite torch up' state on light emitting diode ID
            /// </summary>
            public static CompositeID PlasmaLedTHCUp { get; } = new CompositeID(PMControlType.Led, 3004);

            /// <summary>
            /// Reflect 'THC/THC lite torch down' state on light emitting diode ID
            /// </summary>
            public static CompositeID PlasmaLedTHCDown { get; } = new CompositeID(PMControlType.Led, 3005);

            /// <summary>
            /// Reflect 'THC/THC lite torch pierced' state on light emitting diode ID
            /// </summary>
            public static CompositeID PlasmaLedTHCPierced { get; } = new CompositeID(PMControlType.Led, 3006);

            /// <summary>
            /// Reflect indicator connection with Plasma THC/THC Lite ID
            /// </summary>
            public static CompositeID PlasmaLedTHCOnline { get; } = new CompositeID(PMControlType.Led, 3007);

			/// <summary>
			/// Reflect 'PLC/PLCM module was detected' state on light emitting diode ID
			/// </summary>
			public static CompositeID PlasmaLedTHCPLCMOnline { get; } = new CompositeID(PMControlType.Led, 3008);
			
			/// <summary>
			/// Reflect 'THC/THC lite voltage figure auto snap' state on light emitting diode ID
			/// </summary>
			public static CompositeID PlasmaLedTHCVoltageAutoSnapEnable { get; } = new CompositeID(PMControlType.Led, 3009);

            /// <summary>
            /// Reflect THC/THC lite 'feed' programmatically locked indicator ID
            /// </summary>
            public static CompositeID PlasmaLedThcLockedFeedId { get; } = new CompositeID(PMControlType.Led, 3010);

            /// <summary>
            /// Reflect THC/THC lite 'voltage' programmatically locked indicator ID
            /// </summary>
            public static CompositeID PlasmaLedThcLockedVoltageId { get; } = new CompositeID(PMControlType.Led, 3011);

            /// <summary>
            /// Reflect THC/THC lite 'code' programmatically locked indicator ID
            /// </summary>
            public static CompositeID PlasmaLedThcLockedCodeId { get; } = new CompositeID(PMControlType.Led, 3012);

            /// <summary>
            /// Reflect THC/THC lite 'limits' programmatically locked indicator ID
            /// </summary>
            public static CompositeID PlasmaLedThcLockedLimitsId { get; } = new CompositeID(PMControlType.Led, 3013);

            /// <summary>
            /// Reflect THC/THC lite 'reg' programmatically locked indicator ID
            /// </summary>
            public static CompositeID PlasmaLedThcLockedRegId { get; } = new CompositeID(PMControlType.Led, 3014);

            /// <summary>
            /// Reflect THC/THC lite 'regulation delay' indicator ID
            /// </summary>
            public static CompositeID PlasmaLedThcRegDelayId { get; } = new CompositeID(PMControlType.Led, 3015);



            /// <summary>
            /// Plasma cutting feed ID
            /// </summary>
            public static CompositeID PlasmaCuttingFeedID { get; } = new CompositeID(PMControlType.NumericProperty, 3001);

            /// <summary>
            /// Plasma cutting feed increment value ID
            /// </summary>
            public static CompositeID PlasmaCuttingFeedIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3002);

            /// <summary>
            /// Plasma probe feed ID
            /// </summary>
            public static CompositeID PlasmaProbeFeedID { get; } = new CompositeID(PMControlType.NumericProperty, 3003);

            /// <summary>
            /// Plasma probe feed increment value ID
            /// </summary>
            public static CompositeID PlasmaProbeFeedIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3004);

            /// <summary>
            /// Plasma pierce height ID
            /// </summary>
            public static CompositeID PlasmaPierceHeightID { get; } = new CompositeID(PMControlType.NumericProperty, 3005);

            /// <summary>
            /// Plasma pierce height increment value ID
            /// </summary>
            public static CompositeID PlasmaPierceHeightIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3006);

            /// <summary>
            /// Plasma pierce delay ID
            /// </summary>
            public static CompositeID PlasmaPierceDelayID { get; } = new CompositeID(PMControlType.NumericProperty, 3007);

            /// <summary>
            /// Plasma pierce delay increment value ID
            /// </summary>
            public static CompositeID PlasmaPierceDelayIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3008);

            /// <summary>
            /// Plasma cutting height ID
            /// </summary>
            public static CompositeID PlasmaCuttingHeightID { get; } = new CompositeID(PMControlType.NumericProperty, 3009);

            /// <summary>
            /// Plasma cutting height increment value ID
            /// </summary>
            public static CompositeID PlasmaCuttingHeightIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3010);

            /// <summary>
            /// Plasma smart burn height ID
            /// </summary>
            public static CompositeID PlasmaSmartBurnHeightID { get; } = new CompositeID(PMControlType.NumericProperty, 3011);

            /// <summary>
            /// Plasma smart burn height increment value ID
            /// </summary>
            public static CompositeID PlasmaSmartBurnHeightIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3012);

            /// <summary>
            /// Plasma rapid height ID
            /// </summary>
            public static CompositeID PlasmaRapidHeightID { get; } = new CompositeID(PMControlType.NumericProperty, 3013);

            /// <summary>
            /// Plasma rapid height increment value ID
            /// </summary>
            public static CompositeID PlasmaRapidHeightIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3014);

            /// <summary>
            /// Plasma probe radius ID
            /// </summary>
            public static CompositeID PlasmaProbeRadiusID { get; } = new CompositeID(PMControlType.NumericProperty, 3015);

            /// <summary>
            /// Plasma probe radius increment value ID
            /// </summary>
            public static CompositeID PlasmaProbeRadiusIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3016);

            /// <summary>
            /// Plasma nozzle height ID
            /// </summary>
            public static CompositeID PlasmaNozzleHeightID { get; } = new CompositeID(PMControlType.NumericProperty, 3017);

            /// <summary>
            /// Plasma nozzle height increment value ID
            /// </summary>
            public static CompositeID PlasmaNozzleHeightIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3018);

            /// <summary>
            /// Plasma duration of arc transfer ID
            /// </summary>
            public static CompositeID PlasmaDurationArcTransferID { get; } = new CompositeID(PMControlType.NumericProperty, 3019);

            /// <summary>
            /// Plasma duration of arc transfer increment value ID
            /// </summary>
            public static CompositeID PlasmaDurationArcTransferIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3020);

            /// <summary>
            /// Plasma probe start height
            /// </summary>
            public static CompositeID PlasmaProbeStartHeightId { get; } = new CompositeID(PMControlType.NumericProperty, 3027);

            /// <summary>
            /// Plasma probe start height increment value
            /// </summary>
            public static CompositeID PlasmaProbeStartHeightIncValId { get; } = new CompositeID(PMControlType.NumericProperty, 3028);

            /// <summary>
            /// Plasma voltage desired ID
            /// </summary>
            public static CompositeID PlasmaVoltageDesiredID { get; } = new CompositeID(PMControlType.NumericProperty, 3100);

            /// <summary>
            /// Plasma voltage desired increment value ID
            /// </summary>
            public static CompositeID PlasmaVoltageDesiredIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3101);

            /// <summary>
            /// Plasma voltage excess ID
            /// </summary>
            public static CompositeID PlasmaVoltageExcessID { get; } = new CompositeID(PMControlType.NumericProperty, 3102);

            /// <summary>
            /// Plasma voltage excess increment value ID
            /// </summary>
            public static CompositeID PlasmaVoltageExcessIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3103);

            /// <summary>
            /// Plasma voltage divider ID
            /// </summary>
            public static CompositeID PlasmaVoltageDividerID { get; } = new CompositeID(PMControlType.NumericProperty, 3104);

            /// <summary>
            /// Plasma voltage divider increment value ID
            /// </summary>
            public static CompositeID PlasmaVoltageDividerIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3105);

            /// <summary>
            /// Plasma regulation delay ID
            /// </summary>
            public static CompositeID PlasmaRegulationDelayID { get; } = new CompositeID(PMControlType.NumericProperty, 3106);

            /// <summary>
            /// Plasma regulation delay increment value ID
            /// </summary>
            public static CompositeID PlasmaRegulationDelayIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3107);

            /// <summary>
            /// Plasma regulation speed ID
            /// </summary>
            public static CompositeID PlasmaRegulationSpeedID { get; } = new CompositeID(PMControlType.NumericProperty, 3108);

            /// <summary>
            /// Plasma regulation speed increment value ID
            /// </summary>
            public static CompositeID PlasmaRegulationSpeedIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3109);

            /// <summary>
            /// Plasma regulation speed min ID
            /// </summary>
            public static CompositeID PlasmaRegulationSpeedMinID { get; } = new CompositeID(PMControlType.NumericProperty, 3110);

            /// <summary>
            /// Plasma regulation speed min  increment value ID
            /// </summary>
            public static CompositeID PlasmaRegulationSpeedMinIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 3111);

            /// <summary>
            /// Plasma voltage current ID
            /// </summary>
            public static CompositeID PlasmaVoltageCurrentID { get; } = new CompositeID(PMControlType.NumericProperty, 3200);

            /// <summary>
            /// Plasma raw voltage current ID
            /// </summary>
            public static CompositeID PlasmaVoltageCurrentRawID { get; } = new CompositeID(PMControlType.NumericProperty, 3201);

            /// <summary>
            /// Voltage target incremental mode ID
            /// </summary>
            public static CompositeID PlasmaVoltageIncrementalID { get; } = new CompositeID(PMControlType.NumericProperty, 3116);

            /// <summary>
            /// Plasma arc slow down radius ID
            /// </summary>
            public static CompositeID PlasmaArcSlowdownRadiusId { get; } = new CompositeID(PMControlType.NumericProperty, 3023);

            /// <summary>
            /// Plasma arc slow down percent ID
            /// </summary>
            public static CompositeID PlasmaArcSlowdownPercentId { get; } = new CompositeID(PMControlType.NumericProperty, 3024);

            /// <summary>
            /// Plasma arc slow down radius inc val ID
            /// </summary>
            public static CompositeID PlasmaArcSlowdownRadiusIncValId { get; } = new CompositeID(PMControlType.NumericProperty, 3025);

            /// <summary>
            /// Plasma arc slow down percent inc val ID
            /// </summary>
            public static CompositeID PlasmaArcSlowdownPercentIncValId { get; } = new CompositeID(PMControlType.NumericProperty, 3026);

            /// <summary>
            /// THC PLC/PLCM module Z correction ID
            /// </summary>
            public static CompositeID PlasmaTHCZCorrectionID { get; } = new CompositeID(PMControlType.NumericProperty, 3202);

            /// <summary>
            /// THC Simulation Height ID 
            /// </summary>
            public static CompositeID THCSimulationHeightID { get; } = new CompositeID(PMControlType.NumericProperty, 3021);

            /// <summary>
            /// THC Simulation Feed ID 
            /// </summary>
            public static CompositeID THCSimulationFeedID { get; } = new CompositeID(PMControlType.NumericProperty, 3022);



            /// <summary>
            /// Decrease cutting feed
            /// </summary>
            public static CompositeID PlasmaBtnCuttingFeedMinusID { get; } = new CompositeID(PMControlType.Button, 3001);

            /// <summary>
            /// Increase cutting feed
            /// </summary>
            public static CompositeID PlasmaBtnCuttingFeedPlusID { get; } = new CompositeID(PMControlType.Button, 3002);

            /// <summary>
            /// Decrease probe feed
            /// </summary>
            public static CompositeID PlasmaBtnProbeFeedMinusID { get; } = new CompositeID(PMControlType.Button, 3003);

            /// <summary>
            /// Increase probe feed
            /// </summary>
            public static CompositeID PlasmaBtnProbeFeedPlusID { get; } = new CompositeID(PMControlType.Button, 3004);

            /// <summary>
            /// Decrease pierce height
            /// </summary>
            public static CompositeID PlasmaBtnPierceHeightMinusID { get; } = new CompositeID(PMControlType.Button, 3005);

            /// <summary>
            /// Increase pierce height
            /// </summary>
            public static CompositeID PlasmaBtnPierceHeightPlusID { get; } = new CompositeID(PMControlType.Button, 3006);

            /// <summary>
            /// Decrease pierce delay
            /// </summary>
            public static CompositeID PlasmaBtnPierceDelayMinusID { get; } = new CompositeID(PMControlType.Button, 3007);

            /// <summary>
            /// Increase pierce delay
            /// </summary>
            public static CompositeID PlasmaBtnPierceDelayPlusID { get; } = new CompositeID(PMControlType.Button, 3008);

            /// <summary>
            /// Decrease cutting height
            /// </summary>
            public static CompositeID PlasmaBtnCuttingHeightMinusID { get; } = new CompositeID(PMControlType.Button, 3009);

            /// <summary>
            /// Increase cutting height
            /// </summary>
            public static CompositeID PlasmaBtnCuttingHeightPlusID { get; } = new CompositeID(PMControlType.Button, 3010);

            /// <summary>
            /// Decrease smart burn height
            /// </summary>
            public static CompositeID PlasmaBtnSmartBurnHeightMinusID { get; } = new CompositeID(PMControlType.Button, 3011);

            /// <summary>
            /// Increase smart burn height
            /// </summary>
            public static CompositeID PlasmaBtnSmartBurnHeightPlusID { get; } = new CompositeID(PMControlType.Button, 3012);

            /// <summary>
            /// Decrease rapid height
            /// </summary>
            public static CompositeID PlasmaBtnRapidHeightMinusID { get; } = new CompositeID(PMControlType.Button, 3013);

            /// <summary>
            /// Increase rapid height
            /// </summary>
            public static CompositeID PlasmaBtnRapidHeightPlusID { get; } = new CompositeID(PMControlType.Button, 3014);

            /// <summary>
            /// Decrease probe radius
            /// </summary>
            public static CompositeID PlasmaBtnProbeRadiusMinusID { get; } = new CompositeID(PMControlType.Button, 3015);

            /// <summary>
            /// Increase probe radius
            /// </summary>
            public static CompositeID PlasmaBtnProbeRadiusPlusID { get; } = new CompositeID(PMControlType.Button, 3016);

            /// <summary>
            /// Decrease nozzle height
            /// </summary>
            public static CompositeID PlasmaBtnNozzleHeightMinusID { get; } = new CompositeID(PMControlType.Button, 3017);

            /// <summary>
            /// Increase nozzle height
            /// </summary>
            public static CompositeID PlasmaBtnNozzleHeightPlusID { get; } = new CompositeID(PMControlType.Button, 3018);

            /// <summary>
            /// Decrease duration of arc transfer
            /// </summary>
            public static CompositeID PlasmaBtnDurationArcTransferMinusID { get; } = new CompositeID(PMControlType.Button, 3019);

            /// <summary>
            /// Increase duration of arc transfer
            /// </summary>
            public static CompositeID PlasmaBtnDurationArcTransferPlusID { get; } = new CompositeID(PMControlType.Button, 3020);

            /// <summary>
            /// Decrease probe start height
            /// </summary>
            public static CompositeID PlasmaBtnProbeStartHeightMinusId { get; } = new CompositeID(PMControlType.Button, 3025);

            /// <summary>
            /// Increase probe start height
            /// </summary>
            public static CompositeID PlasmaBtnProbeStartHeightPlusId { get; } = new CompositeID(PMControlType.Button, 3026);

            /// <summary>
            /// Decrease voltage desired
            /// </summary>
            public static CompositeID PlasmaBtnVoltageDesiredMinusID { get; } = new CompositeID(PMControlType.Button, 3201);

            /// <summary>
            /// Increase voltage desired
            /// </summary>
            public static CompositeID PlasmaBtnVoltageDesiredPlusID { get; } = new CompositeID(PMControlType.Button, 3202);

            /// <summary>
            /// Decrease voltage excess
            /// </summary>
            public static CompositeID PlasmaBtnVoltageExcessMinusID { get; } = new CompositeID(PMControlType.Button, 3203);

            /// <summary>
            /// Increase voltage excess
            /// </summary>
            public static CompositeID PlasmaBtnVoltageExcessPlusID { get; } = new CompositeID(PMControlType.Button, 3204);

            /// <summary>
            /// Decrease voltage divider
            /// </summary>
            public static CompositeID PlasmaBtnVoltageDividerMinusID { get; } = new CompositeID(PMControlType.Button, 3205);

            /// <summary>
            /// Increase voltage divider
            /// </summary>
            public static CompositeID PlasmaBtnVoltageDividerPlusID { get; } = new CompositeID(PMControlType.Button, 3206);

            /// <summary>
            /// Decrease regulation delay
            /// </summary>
            public static CompositeID PlasmaBtnRegulationDelayMinusID { get; } = new CompositeID(PMControlType.Button, 3207);

            /// <summary>
            /// Increase regulation delay
            /// </summary>
            public static CompositeID PlasmaBtnRegulationDelayPlusID { get; } = new CompositeID(PMControlType.Button, 3208);

            /// <summary>
            /// Decrease regulation speed
            /// </summary>
            public static CompositeID PlasmaBtnRegulationSpeedMinusID { get; } = new CompositeID(PMControlType.Button, 3209);

            /// <summary>
            /// Increase regulation speed
            /// </summary>
            public static CompositeID PlasmaBtnRegulationSpeedPlusID { get; } = new CompositeID(PMControlType.Button, 3210);

            /// <summary>
            /// Decrease minimum regulation speed
            /// </summary>
            public static CompositeID PlasmaBtnRegulationSpeedMinMinusID { get; } = new CompositeID(PMControlType.Button, 3211);

            /// <summary>
            /// Increase minimum regulation speed
            /// </summary>
            public static CompositeID PlasmaBtnRegulationSpeedMinPlusID { get; } = new CompositeID(PMControlType.Button, 3212);



            /// <summary>
            /// Set plasma torch
            /// </summary>
            public static CompositeID PlasmaBtnSetTorchID { get; } = new CompositeID(PMControlType.Button, 3600);

            /// <summary>
            /// Set PLC/PLCM arc ok usage 
            /// </summary>
            public static CompositeID PlasmaBtnSetArcOkUsedID { get; } = new CompositeID(PMControlType.Button, 3601);

            /// <summary>
            /// Set PLC/PLCM regulation usage 
            /// </summary>
            public static CompositeID PlasmaBtnSetRegulationUsedID { get; } = new CompositeID(PMControlType.Button, 3602);

            /// <summary>
            /// Start probe
            /// </summary>
            public static CompositeID PlasmaBtnProbeStartID { get; } = new CompositeID(PMControlType.Button, 3603);

            /// <summary>
            /// Capture voltage figures
            /// </summary>
            public static CompositeID PlasmaBtnVoltageAutoCaptureID { get; } = new CompositeID(PMControlType.Button, 3604);

            /// <summary>
            /// Move torch up
            /// </summary>
            public static CompositeID PlasmaBtnMoveTorchUpID { get; } = new CompositeID(PMControlType.Button, 3605);

            /// <summary>
            /// Move torch down
            /// </summary>
            public static CompositeID PlasmaBtnMoveTorchDownID { get; } = new CompositeID(PMControlType.Button, 3606);

            /// <summary>
            /// Set THC simulation active state ID 
            /// </summary>
            public static CompositeID BtnSetSimulationActiveID { get; } = new CompositeID(PMControlType.Button, 3607);

            /// <summary>
            /// Decrease arc slowdown radius
            /// </summary>
            public static CompositeID PlasmaBtnArcSlowdownRadiusMinusId { get; } = new CompositeID(PMControlType.Button, 3021);

            /// <summary>
            /// Increase arc slowdown radius
            /// </summary>
            public static CompositeID PlasmaBtnArcSlowdownRadiusPlusId { get; } = new CompositeID(PMControlType.Button, 3022);

            /// <summary>
            /// Decrease arc slowdown percent
            /// </summary>
            public static CompositeID PlasmaBtnArcSlowdownPercentMinusId { get; } = new CompositeID(PMControlType.Button, 3023);

            /// <summary>
            /// Increase arc slowdown percent
            /// </summary>
            public static CompositeID PlasmaBtnArcSlowdownPercentPlusId { get; } = new CompositeID(PMControlType.Button, 3024);

            /// <summary>
            /// On/Off THC Simulation Marking 
            /// </summary>
            public static CompositeID BtnSetSimulationMarkingId { get; } = new CompositeID(PMControlType.Button, 3608);



            /// <summary>
            /// Reflect 'Oxy-Fuel THC/THC lite move enabled' state on light emitting diode ID
            /// </summary>
            public static CompositeID OxyLedMoveEnaID { get; } = new CompositeID(PMControlType.Led, 4001);

            /// <summary>
            /// Reflect 'Oxy-Fuel THC/THC lite regulation enabled' state on light emitting diode ID
            /// </summary>
            public static CompositeID OxyLedRegEnaID { get; } = new CompositeID(PMControlType.Led, 4002);

            /// <summary>
            /// Reflect 'Oxy-Fuel/THC/THC lite torch goes up' state on light emitting diode ID
            /// </summary>
            public static CompositeID OxyLedUpID { get; } = new CompositeID(PMControlType.Led, 4003);

            /// <summary>
            /// Reflect 'Oxy-Fuel/THC/THC lite torch goes down' state on light emitting diode ID
            /// </summary>
            public static CompositeID OxyLedDownID { get; } = new CompositeID(PMControlType.Led, 4004);

            /// <summary>
            /// Reflect device connection state ID
            /// </summary>
            public static CompositeID OxyLedOnlineID { get; } = new CompositeID(PMControlType.Led, 4005);

            /// <summary>
            /// Reflect igniter activation state ID
            /// </summary>
            public static CompositeID OxyLedIgniterOnID { get; } = new CompositeID(PMControlType.Led, 4006);

            /// <summary>
            /// Reflect preheat activation state ID
            /// </summary>
            public static CompositeID OxyLedPreheatOnID { get; } = new CompositeID(PMControlType.Led, 4007);

            /// <summary>
            /// Reflect cutting activation state ID
            /// </summary>
            public static CompositeID OxyLedCuttingOnID { get; } = new CompositeID(PMControlType.Led, 4008);

            /// <summary>
            /// Reflect igniter changing activation state ID
            /// </summary>
            public static CompositeID OxyLedIgniterChgID { get; } = new CompositeID(PMControlType.Led, 4009);

            /// <summary>
            /// Reflect preheat changing activation state ID
            /// </summary>
            public static CompositeID OxyLedPreheatChgID { get; } = new CompositeID(PMControlType.Led, 4010);

            /// <summary>
            /// Reflect cutting changing activation state ID
            /// </summary>
            public static CompositeID OxyLedCuttingChgID { get; } = new CompositeID(PMControlType.Led, 4011);

            /// <summary>
            /// Reflect preheat process state ID
            /// </summary>
            public static CompositeID OxyLedPreheatInProgressID { get; } = new CompositeID(PMControlType.Led, 4012);



            /// <summary>
            /// Oxy-Fuel cutting feed ID
            /// </summary>
            public static CompositeID OxyCuttingFeedID { get; } = new CompositeID(PMControlType.NumericProperty, 4001);

            /// <summary>
            /// Oxy-Fuel cutting feed increment value ID
            /// </summary>
            public static CompositeID OxyCuttingFeedIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4002);

            /// <summary>
            /// Oxy-Fuel probe feed ID
            /// </summary>
            public static CompositeID OxyProbeFeedID { get; } = new CompositeID(PMControlType.NumericProperty, 4003);

            /// <summary>
            /// Oxy-Fuel probe feed increment value ID
            /// </summary>
            public static CompositeID OxyProbeFeedIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4004);

            /// <summary>
            /// Oxy-Fuel preheat delay ID
            /// </summary>
            public static CompositeID OxyPreheatDelayID { get; } = new CompositeID(PMControlType.NumericProperty, 4011);

            /// <summary>
            /// Oxy-Fuel preheat delay increment value ID
            /// </summary>
            public static CompositeID OxyPreheatDelayIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4012);

            /// <summary>
            /// Oxy-Fuel burning delay ID
            /// </summary>
            public static CompositeID OxyBurningDelayID { get; } = new CompositeID(PMControlType.NumericProperty, 4013);

            /// <summary>
            /// Oxy-Fuel cutting preparation delay increment value ID
            /// </summary>
            public static CompositeID OxyCuttingPrepDelayIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4014);

            /// <summary>
            /// Oxy-Fuel cut off delay  ID
            /// </summary>
            public static CompositeID OxyCutOffDelayID { get; } = new CompositeID(PMControlType.NumericProperty, 4015);

            /// <summary>
            /// Oxy-Fuel cut off delay increment value ID
            /// </summary>
            public static CompositeID OxyCutOffDelayIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4016);

            /// <summary>
            /// Oxy-Fuel preheat off delay ID
            /// </summary>
            public static CompositeID OxyPreheatOffDelayID { get; } = new CompositeID(PMControlType.NumericProperty, 4017);

            /// <summary>
            /// Oxy-Fuel preheat off delay increment value ID
            /// </summary>
            public static CompositeID OxyPreheatOffDelayIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4018);

            /// <summary>
            /// Oxy-Fuel cutting height ID
            /// </summary>
            public static CompositeID OxyCuttingHeightID { get; } = new CompositeID(PMControlType.NumericProperty, 4019);

            /// <summary>
            /// Oxy-Fuel cutting height increment value ID
            /// </summary>
            public static CompositeID OxyCuttingHeightIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4020);

            /// <summary>
            /// Oxy-Fuel rapid height ID
            /// </summary>
            public static CompositeID OxyRapidHeightID { get; } = new CompositeID(PMControlType.NumericProperty, 4021);

            /// <summary>
            /// Oxy-Fuel rapid height increment value ID
            /// </summary>
            public static CompositeID OxyRapidHeightIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4022);

            /// <summary>
            /// Oxy-Fuel probe radius ID
            /// </summary>
            public static CompositeID OxyProbeRadiusID { get; } = new CompositeID(PMControlType.NumericProperty, 4023);

            /// <summary>
            /// Oxy-Fuel probe radius increment value ID
            /// </summary>
            public static CompositeID OxyProbeRadiusIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4024);

            /// <summary>
            /// Oxy-Fuel nozzle height ID
            /// </summary>
            public static CompositeID OxyNozzleHeightID { get; } = new CompositeID(PMControlType.NumericProperty, 4025);

            /// <summary>
            /// Oxy-Fuel nozzle height increment value ID
            /// </summary>
            public static CompositeID OxyNozzleHeightIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4026);

            /// <summary>
            /// Oxy-Fuel mode ID
            /// </summary>
            public static CompositeID OxyModeID { get; } = new CompositeID(PMControlType.NumericProperty, 4027);

            /// <summary>
            /// Oxy-Fuel probe start height
            /// </summary>
            public static CompositeID OxyProbeStartHeightId { get; } = new CompositeID(PMControlType.NumericProperty, 4028);
            
            /// <summary>
            /// Oxy-Fuel probe start height increment value
            /// </summary>
            public static CompositeID OxyProbeStartHeightIncValId { get; } = new CompositeID(PMControlType.NumericProperty, 4029);

            /// <summary>
            /// Oxy-Fuel regulation delay ID
            /// </summary>
            public static CompositeID OxyRegDelayID { get; } = new CompositeID(PMControlType.NumericProperty, 4101);

            /// <summary>
            /// Oxy-Fuel regulation delay increment value ID
            /// </summary>
            public static CompositeID OxyRegDelayIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4102);

            /// <summary>
            /// Oxy-Fuel regulation speed ID
            /// </summary>
            public static CompositeID OxyRegSpeedID { get; } = new CompositeID(PMControlType.NumericProperty, 4103);

            /// <summary>
            /// Oxy-Fuel regulation speed increment value ID
            /// </summary>
            public static CompositeID OxyRegSpeedIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4104);

            /// <summary>
            /// Oxy-Fuel reglation lower limit ID
            /// </summary>
            public static CompositeID OxyCorrNegLimitID { get; } = new CompositeID(PMControlType.NumericProperty, 4105);

            /// <summary>
            /// Oxy-Fuel reglation lower limit increment value ID
            /// </summary>
            public static CompositeID OxyCorrNegLimitIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4106);

            /// <summary>
            /// Oxy-Fuel reglation upper limit ID
            /// </summary>
            public static CompositeID OxyCorrPosLimitID { get; } = new CompositeID(PMControlType.NumericProperty, 4107);

            /// <summary>
            /// Oxy-Fuel reglation upper limit increment value ID
            /// </summary>
            public static CompositeID OxyCorrPosLimitIncValID { get; } = new CompositeID(PMControlType.NumericProperty, 4108);

            /// <summary>
            /// Oxy-Fuel regulation correction ID
            /// </summary>
            public static CompositeID OxyCorrectionID { get; } = new CompositeID(PMControlType.NumericProperty, 4201);

            /// <summary>
            /// Oxy-Fuel time is over preheatig ID
            /// </summary>
            public static CompositeID OxyPreheatTimeToCompleteID { get; } = new CompositeID(PMControlType.NumericProperty, 4202);

            /// <summary>
            /// Oxy-Fuel preheat time ID
            /// </summary>
            public static CompositeID OxyPreheatTimeElapsedID { get; } = new CompositeID(PMControlType.NumericProperty, 4203);





            /// <summary>
            /// Oxy-Fuel decrease cutting feed button ID
            /// </summary>
            public static CompositeID OxyBtnCuttingFeedMinusID { get; } = new CompositeID(PMControlType.Button, 4001);

            /// <summary>
            /// Oxy-Fuel increase cutting feed button ID
            /// </summary>
            public static CompositeID OxyBtnCuttingFeedPlusID { get; } = new CompositeID(PMControlType.Button, 4002);

            /// <summary>
            /// Oxy-Fuel decrease probe feed button ID
            /// </summary>
            public static CompositeID OxyBtnProbeFeedMinusID { get; } = new CompositeID(PMControlType.Button, 4003);

            /// <summary>
            /// Oxy-Fuel increase probe feed button ID
            /// </summary>
            public static CompositeID OxyBtnProbeFeedPlusID { get; } = new CompositeID(PMControlType.Button, 4004);

            /// <summary>
            /// Oxy-Fuel decrease firing spark prep delay button ID
            /// </summary>
            public static CompositeID OxyBtnFiringSparkPrepDelayMinusID { get; } = new CompositeID(PMControlType.Button, 4005);

            /// <summary>
            /// Oxy-Fuel increase firing spark prep delay button ID
            /// </summary>
            public static CompositeID OxyBtnFiringSparkPrepDelayPlusID { get; } = new CompositeID(PMControlType.Button, 4006);

            /// <summary>
            /// Oxy-Fuel decrease firing spark delay button ID
            /// </summary>
            public static CompositeID OxyBtnFiringSparkDelayMinusID { get; } = new CompositeID(PMControlType.Button, 4007);

            /// <summary>
            /// Oxy-Fuel increase firing spark delay button ID
            /// </summary>
            public static CompositeID OxyBtnFiringSparkDelayPlusID { get; } = new CompositeID(PMControlType.Button, 4008);

            /// <summary>
            /// Oxy-Fuel decrease preheat prep delay button ID
            /// </summary>
            public static CompositeID OxyBtnPreheatPrepDelayMinusID { get; } = new CompositeID(PMControlType.Button, 4009);

            /// <summary>
            /// Oxy-Fuel increase preheat prep delay button ID
            /// </summary>
            public static CompositeID OxyBtnPreheatPrepDelayPlusID { get; } = new CompositeID(PMControlType.Button, 4010);

            /// <summary>
            /// Oxy-Fuel decrease preheat delay button ID
            /// </summary>
            public static CompositeID OxyBtnPreheatDelayMinusID { get; } = new CompositeID(PMControlType.Button, 4011);

            /// <summary>
            /// Oxy-Fuel increase preheat delay button ID
            /// </summary>
            public static CompositeID OxyBtnPreheatDelayPlusID { get; } = new CompositeID(PMControlType.Button, 4012);

            /// <summary>
            /// Oxy-Fuel decrease cutting prep delay button ID
            /// </summary>
            public static CompositeID OxyBtnCuttingPrepDelayMinusID { get; } = new CompositeID(PMControlType.Button, 4013);

            /// <summary>
            /// Oxy-Fuel increase cutting prep delay button ID
            /// </summary>
            public static CompositeID OxyBtnCuttingPrepDelayPlusID { get; } = new CompositeID(PMControlType.Button, 4014);

            /// <summary>
            /// Oxy-Fuel decrease cut off delay button ID
            /// </summary>
            public static CompositeID OxyBtnCutOffDelayMinusID { get; } = new CompositeID(PMControlType.Button, 4015);

            /// <summary>
            /// Oxy-Fuel increase cut off delay button ID
            /// </summary>
            public static CompositeID OxyBtnCutOffDelayPlusID { get; } = new CompositeID(PMControlType.Button, 4016);

            /// <summary>
            /// Oxy-Fuel decrease preheat off delay button ID
            /// </summary>
            public static CompositeID OxyBtnPreheatOffDelayMinusID { get; } = new CompositeID(PMControlType.Button, 4017);

            /// <summary>
            /// Oxy-Fuel increase preheat off delay button ID
            /// </summary>
            public static CompositeID OxyBtnPreheatOffDelayPlusID { get; } = new CompositeID(PMControlType.Button, 4018);

            /// <summary>
            /// Oxy-Fuel decrease cutting height button ID
            /// </summary>
            public static CompositeID OxyBtnCuttingHeightMinusID { get; } = new CompositeID(PMControlType.Button, 4019);

            /// <summary>
            /// Oxy-Fuel increase cutting height button ID
            /// </summary>
            public static CompositeID OxyBtnCuttingHeightPlusID { get; } = new CompositeID(PMControlType.Button, 4020);

            /// <summary>
            /// Oxy-Fuel decrease rapid height button ID
            /// </summary>
            public static CompositeID OxyBtnRapidHeightMinusID { get; } = new CompositeID(PMControlType.Button, 4021);

            /// <summary>
            /// Oxy-Fuel increase rapid height button ID
            /// </summary>
            public static CompositeID OxyBtnRapidHeightPlusID { get; } = new CompositeID(PMControlType.Button, 4022);



            /// <summary>
            /// Oxy-Fuel decrease probe radius button ID
            /// </summary>
            public static CompositeID OxyBtnProbeRadiusMinusID { get; } = new CompositeID(PMControlType.Button, 4023);

            /// <summary>
            /// Oxy-Fuel increase probe radius button ID
            /// </summary>
            public static CompositeID OxyBtnProbeRadiusPlusID { get; } = new CompositeID(PMControlType.Button, 4024);

            /// <summary>
            /// Oxy-Fuel decrease nozzle height button ID
            /// </summary>
            public static CompositeID OxyBtnNozzleHeightMinusID { get; } = new CompositeID(PMControlType.Button, 4025);

            /// <summary>
            /// Oxy-Fuel increase nozzle height button ID
            /// </summary>
            public static CompositeID OxyBtnNozzleHeightPlusID { get; } = new CompositeID(PMControlType.Button, 4026);
            
            /// <summary>
            /// Oxy-Fuel decrease probe start height
            /// </summary>
            public static CompositeID OxyBtnProbeStartHeightMinusId { get; } = new CompositeID(PMControlType.Button, 4027);

            /// <summary>
            /// Oxy-Fuel increase probe start height
            /// </summary>
            public static CompositeID OxyBtnProbeStartHeightPlusId { get; } = new CompositeID(PMControlType.Button, 4028);

            /// <summary>
            /// Oxy-Fuel decrease regulation delay button ID
            /// </summary>
            public static CompositeID OxyBtnRegDelayMinusID { get; } = new CompositeID(PMControlType.Button, 4201);

            /// <summary>
            /// Oxy-Fuel increase regulation delay button ID
            /// </summary>
            public static CompositeID OxyBtnRegDelayPlusID { get; } = new CompositeID(PMControlType.Button, 4202);

            /// <summary>
            /// Oxy-Fuel decrease regulation speed button ID
            /// </summary>
            public static CompositeID OxyBtnRegSpeedMinusID { get; } = new CompositeID(PMControlType.Button, 4203);

            /// <summary>
            /// Oxy-Fuel increase regulation speed button ID
            /// </summary>
            public static CompositeID OxyBtnRegSpeedPlusID { get; } = new CompositeID(PMControlType.Button, 4204);

            /// <summary>
            /// Oxy-Fuel decrease regulation upper limit button ID
            /// </summary>
            public static CompositeID OxyBtnRegUpperLimitMinusID { get; } = new CompositeID(PMControlType.Button, 4205);

            /// <summary>
            /// Oxy-Fuel increase regulation upper limit button ID
            /// </summary>
            public static CompositeID OxyBtnRegUpperLimitPlusID { get; } = new CompositeID(PMControlType.Button, 4206);

            /// <summary>
            /// Oxy-Fuel decrease regulation lower limit button ID
            /// </summary>
            public static CompositeID OxyBtnRegLowerLimitMinusID { get; } = new CompositeID(PMControlType.Button, 4207);

            /// <summary>
            /// Oxy-Fuel increase regulation lower limit button ID
            /// </summary>
            public static CompositeID OxyBtnRegLowerLimitPlusID { get; } = new CompositeID(PMControlType.Button, 4208);

            /// <summary>
            /// Oxy-Fuel set torch button ID
            /// </summary>
            public static CompositeID OxyBtnSetTorchID { get; } = new CompositeID(PMControlType.Button, 4601);

            /// <summary>
            /// Oxy-Fuel set reg button ID
            /// </summary>
            public static CompositeID OxyBtnSetRegUsedID { get; } = new CompositeID(PMControlType.Button, 4602);

            /// <summary>
            /// Oxy-Fuel probe start button ID
            /// </summary>
            public static CompositeID OxyBtnProbeStartID { get; } = new CompositeID(PMControlType.Button, 4603);

            /// <summary>
            /// Oxy-Fuel set preheat button ID
            /// </summary>
            public static CompositeID OxyBtnSetPreheatID { get; } = new CompositeID(PMControlType.Button, 4604);

            /// <summary>
            /// Oxy-Fuel set igniter button ID
            /// </summary>
            public static CompositeID OxyBtnSetIgniterID { get; } = new CompositeID(PMControlType.Button, 4605);

            /// <summary>
            /// Oxy-Fuel set keep preheat button ID
            /// </summary>
            public static CompositeID OxyBtnSetKeepPreheatID { get; } = new CompositeID(PMControlType.Button, 4606);

            /// <summary>
            /// Oxy-Fuel set keep igniter button ID
            /// </summary>
            public static CompositeID OxyBtnSetKeepIgniterID { get; } = new CompositeID(PMControlType.Button, 4607);

            /// <summary>
            /// Oxy-Fuel up output button ID
            /// </summary>
            public static CompositeID OxyBtnUpOutputID { get; } = new CompositeID(PMControlType.Button, 4609);
		    /// <summary>
		    /// Oxy-Fuel down output button ID
		    /// </summary>
		    public static CompositeID OxyBtnDownOutputID { get; } = new CompositeID(PMControlType.Button, 4610);

		    /// <summary>
		    /// Oxy-Fuel abort preheat with learning button ID
		    /// </summary>
		    public static CompositeID OxyBtnAbortPreheatWithTrainingID { get; } = new CompositeID(PMControlType.Button, 4611);

		    /// <summary>
		    /// Oxy-Fuel abort preheat button ID
		    /// </summary>
		    public static CompositeID OxyBtnAbortPreheatID { get; } = new CompositeID(PMControlType.Button, 4612);

		    /// <summary>
		    /// Oxy-Fuel enable editing of preheating time button ID
		    /// </summary>
		    public static CompositeID OxyBtnSetManualPreheatModeID { get; } = new CompositeID(PMControlType.Button, 4613);

		    /// <summary>
		    /// Oxy-Fuel increase/decrease preheating time button ID
		    /// </summary>
		    public static CompositeID OxyBtnIncreasePreheatTimeID { get; } = new CompositeID(PMControlType.Button, 4614);

            /// <summary>
            /// Oxy-Fuel active output button ID
            /// </summary>
            public static CompositeID OxyBtnActiveOutputID { get; } = new CompositeID(PMControlType.Button, 4615);

            /// <summary>
            /// Oxy-Fuel manual regulation up button ID
            /// </summary>
            public static CompositeID OxyBtnRegUpManualID { get; } = new CompositeID(PMControlType.Button, 4616);

            /// <summary>
            /// Oxy-Fuel manual regulation down button ID
            /// </summary>
            public static CompositeID OxyBtnRegDownManualID { get; } = new CompositeID(PMControlType.Button, 4617);
            #endregion
    	}
    }
