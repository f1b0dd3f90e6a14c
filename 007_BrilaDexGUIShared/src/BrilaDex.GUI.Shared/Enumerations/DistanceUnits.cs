namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Distance units; the controller's canonical unit is the millimeter
    /// </summary>
    public enum DistanceUnits
    {
        Mm = 0,
        mm = Mm,
        Millimeters = Mm,
        Metric = Mm,
        Metric_Millimeters = Mm,
        CanonicalCoordinates = Mm,
        Inch = 1,
        Standard = Inch,
        InchMm = 2,
        Centimeters = 3,
        Meters = 4
    }
}
