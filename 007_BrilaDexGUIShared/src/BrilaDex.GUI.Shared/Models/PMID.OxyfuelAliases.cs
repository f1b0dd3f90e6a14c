    namespace BrilaDex.GUI.Shared.Models
    {
        /// <summary>
        /// Other names the oxyfuel module uses for identification numbers of PMID
        /// </summary>
        public sealed partial class PMID
        {
            /// <summary>
            /// Pipe diameter of the oxyfuel preset (OxyfuelPresetViewModel.AddPreset)
            /// </summary>
            public static CompositeID OxyPipeDiameterID => PipeDiameterID;
        }
    }
