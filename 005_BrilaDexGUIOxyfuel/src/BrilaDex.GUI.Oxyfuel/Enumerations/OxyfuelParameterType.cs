namespace BrilaDex.GUI.Oxyfuel.Enumerations
{
    /// <summary>
    /// The cutting parameters of an oxyfuel preset (the ± commands of ParametersViewModel and the preset library,
    /// the apply-for-each choice).
    /// </summary>
    public enum OxyfuelParameterType
    {
        CuttingFeed,
        ProbeStartHeight,
        ProbeFeed,
        CuttingHeight,
        RapidHeight,
        ProbeRadius,
        NozzleHeight,
        RegDelay,
        RegSpeed,
        PipeDiameter,
        Any
    }
}
