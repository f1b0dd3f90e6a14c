using BrilaDex.GUI.Plasma.Enumerations;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Plasma.Models {
    /// <summary>
    /// The preset's members under the names the PresetViewModel pieces read them.
    /// </summary>
    public partial class Preset {
        public PresetMetadata MetaData => _metadata;

        public PresetMetadata Settings => _metadata;

        public PresetMetadata Units => _metadata;

        /// <summary>The preset itself: its torch height (technical) values.</summary>
        public Preset Technical => this;

        public string Name => _metadata.Name;

        public string Id => _metadata.Name;

        public DistanceUnits DistanceUnits => _metadata.DistanceUnits;

        public double ArcSlowdownRadiusPercent {
            get { return ArcSlowdownPercent; }
            set { ArcSlowdownPercent = value; }
        }

        public Preset Clone() {
            return DeepClone();
        }

        /// <summary>
        /// Whether the parameter is a distance (or a feed), stored in the preset's units and shown in the selected ones.
        /// </summary>
        public static bool IsUnitDependent(CuttingParameterType parameter) {
            switch (parameter) {
                case CuttingParameterType.CuttingFeed:
                case CuttingParameterType.ProbeStartHeight:
                case CuttingParameterType.ProbeFeed:
                case CuttingParameterType.PierceHeight:
                case CuttingParameterType.CuttingHeight:
                case CuttingParameterType.RapidHeight:
                case CuttingParameterType.ProbeRadius:
                case CuttingParameterType.NozzleHeight:
                case CuttingParameterType.SmartBurnHeight:
                case CuttingParameterType.RegulationSpeed:
                case CuttingParameterType.RegulationSpeedMin:
                case CuttingParameterType.TubeDiameter:
                case CuttingParameterType.ArcSlowdownRadius:
                    return true;
                default:
                    return false;
            }
        }
    }
}
