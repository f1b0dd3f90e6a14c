namespace BrilaDex.GUI.Plasma.Enumerations
{
    /// <summary>
    /// The cutting parameters of a preset: the ten move parameters (MoveParamsViewModel) and the ten THC / voltage
    /// regulation parameters (RegulationParamsViewModel); Any is no parameter.
    /// </summary>
    public enum CuttingParameterType
    {
        Any = 0,
        CuttingFeed,
        ProbeStartHeight,
        ProbeFeed,
        PierceHeight,
        PierceDelay,
        CuttingHeight,
        DurationArcTransfer,
        RapidHeight,
        ProbeRadius,
        NozzleHeight,
        VoltageDesired,
        VoltageExcess,
        VoltageDivider,
        RegulationDelay,
        SmartBurnHeight,
        RegulationSpeed,
        RegulationSpeedMin,
        TubeDiameter,
        ArcSlowdownRadius,
        ArcSlowdownPercent
    }
}
