/*
 * Supplies fixed configuration values for the GUI: plugin service names, the default 32-entry tool
 * and pocket tables, the default jog increments for cycle mode, and the inch-to-millimetre factor.
 * The collection properties build a fresh Dictionary or List on every read, so a caller may edit
 * its copy without changing what later readers get. The static constructor fills the backing
 * fields that some properties, including InchToMmMultiplier, return. It runs once, before any
 * static member of PMConstants is first used.
 */
using System.Collections.Generic;

namespace BrilaDex.GUI.Constants
{
    public static partial class PMConstants
    {
        #region Public properties declaration
        /// <summary>
        /// Fixed string literal with no backing field; every read returns the same value.
        /// </summary>
        public static string PluginServerName
        {
            get { return "PMServiceCommunicationToken"; }
        }

        public static string PluginManagerLabel
        {
            get { return "PluginManager"; }
        }

        /// <summary>
        /// Maps each of Tool_0 through Tool_31, 32 keys in all, to a new ToolInfo. Only Tool_0 sets
        /// NotUsed to false explicitly; the other 31 keep whatever NotUsed defaults to in ToolInfo.
        /// A new dictionary and new ToolInfo objects are created on every read, so changing NotUsed
        /// in one returned table leaves the defaults intact for the next caller.
        /// </summary>
        public static Dictionary<Enumerations.ToolNumbers, Models.ToolInfo> ToolTableConfigToolNumbersInfo
        {
            get
            {
                return new Dictionary<Enumerations.ToolNumbers, Models.ToolInfo>()
                {
                    { Enumerations.ToolNumbers.Tool_0, new Models.ToolInfo(){ NotUsed = false}},
                    { Enumerations.ToolNumbers.Tool_1, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_2, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_3, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_4, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_5, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_6, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_7, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_8, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_9, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_10, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_11, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_12, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_13, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_14, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_15, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_16, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_17, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_18, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_19, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_20, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_21, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_22, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_23, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_24, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_25, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_26, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_27, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_28, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_29, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_30, new Models.ToolInfo()},
                    { Enumerations.ToolNumbers.Tool_31, new Models.ToolInfo()},
                };
            }
        }

        /// <summary>
        /// Same layout as the tool table: Pocket_0 through Pocket_31, with only Pocket_0 setting
        /// NotUsed to false explicitly. Each read builds new PocketInfo objects, so the defaults
        /// cannot be altered through a returned copy.
        /// </summary>
        public static Dictionary<Enumerations.PocketNumbers, Models.PocketInfo> ToolTableConfigPocketNumbersInfo
        {
            get
            {
                return new Dictionary<Enumerations.PocketNumbers, Models.PocketInfo>()
                {
                    { Enumerations.PocketNumbers.Pocket_0, new Models.PocketInfo(){NotUsed = false}},
                    { Enumerations.PocketNumbers.Pocket_1, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_2, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_3, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_4, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_5, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_6, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_7, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_8, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_9, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_10, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_11, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_12, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_13, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_14, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_15, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_16, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_17, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_18, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_19, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_20, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_21, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_22, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_23, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_24, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_25, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_26, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_27, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_28, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_29, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_30, new Models.PocketInfo()},
                    { Enumerations.PocketNumbers.Pocket_31, new Models.PocketInfo()},
                };
            }
        }

        //The jog increment list used for cycle mode
        public static int MaxJogIncrementsCount
        {
            // A count of 15; DefaultJogIncrementsForCycleMode returns six steps, nine fewer than
            // this value.
            get { return 15; }
        }

        /// <summary>
        /// Each JogStep pairs an index, 0 to 5 in order, with an increment. The first five
        /// increments grow tenfold: 0.001, 0.010, 0.100, 1.000, 10.000. The last step is built with
        /// only its index, so its increment comes from the JogStep constructor. A new list is
        /// returned on every read.
        /// </summary>
        public static List<Models.JogStep> DefaultJogIncrementsForCycleMode
        {
            get
            {
                return new List<Models.JogStep>()
                {
                    new Models.JogStep(0,0.001),
                    new Models.JogStep(1,0.010),
                    new Models.JogStep(2,0.100),
                    new Models.JogStep(3,1.000),
                    new Models.JogStep(4,10.000),
                    new Models.JogStep(5)
                };
            }
        }

        /// <summary>
        /// Returns 25.4 millimetres per inch, set in the static constructor. For example, 2.5
        /// inches times 25.4 gives 63.5 mm, and dividing a millimetre value by it converts back to
        /// inches.
        /// </summary>
        public static double InchToMmMultiplier
        {
            get { return _inchToMmMultiplier; }
        }
        #endregion

        /// <summary>
        /// Runs once, before the first access to any static member of PMConstants, so properties
        /// returning these fields never see them unset. The device tag byte count bounds are 0 and
        /// 39, and 500000 is the G-code line count stored for reduced visualisation quality.
        /// </summary>
        static PMConstants()
        {
            _maxGcodeLinesCountForReduceVisQuality = 500000;
            _minDeviceTagBytesCount = 0;
            _maxDeviceTagBytesCount = 39;
            _inchToMmMultiplier = 25.4;
        }
    }
        
}
