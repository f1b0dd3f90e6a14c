    namespace BrilaDex.GUI.Shared.Models
    {
        /// <summary>
        /// Other names the callers use for identification numbers of PMID
        /// </summary>
        public sealed partial class PMID
        {
            /// <summary>
            /// Type of the module loaded in the interface
            /// </summary>
            public static CompositeID LoadedModuleID => CurrentModuleTypeID;

            /// <summary>
            /// Message of the server
            /// </summary>
            public static CompositeID ServerMessageStringID => CurrentStatusID;

            /// <summary>
            /// Warning of the server
            /// </summary>
            public static CompositeID ServerWarningStringID => SrvWarningID;

            /// <summary>
            /// Cancel button
            /// </summary>
            public static CompositeID CancelID => BtnCancelID;

            /// <summary>
            /// Number of lines of the file on the server
            /// </summary>
            public static CompositeID LinesProcessedID => TotalStringsCountID;
        }
    }
