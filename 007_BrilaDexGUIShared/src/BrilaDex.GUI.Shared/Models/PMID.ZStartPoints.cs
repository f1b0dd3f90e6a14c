namespace BrilaDex.GUI.Shared.Models
{
    public sealed partial class PMID
    {
        /// <summary>
        /// Z start position of a plane machine (ModuleType.Plane); the axis view shows it as its Z correction.
        /// </summary>
        public static CompositeID ZStartPointPlaneID { get; } = new CompositeID(Enumerations.PMControlType.NumericProperty, 260);

        /// <summary>
        /// Z start position of a bowl feeder (ModuleType.BowlFeeder); the axis view shows it as its Z correction.
        /// </summary>
        public static CompositeID ZStartPointFeederID { get; } = new CompositeID(Enumerations.PMControlType.NumericProperty, 261);
    }
}
