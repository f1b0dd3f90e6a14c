using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Plasma.Models
{
    public partial class PresetMetadata
    {
        /// <summary>
        /// The preset's distance units under the name the PresetViewModel pieces use.
        /// </summary>
        public DistanceUnits Units
        {
            get { return DistanceUnits; }
            set { DistanceUnits = value; }
        }
    }
}
