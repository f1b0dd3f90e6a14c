namespace BrilaDex.GUI.Oxyfuel.Enumerations
{
    /// <summary>
    /// The delays of an oxyfuel preset: preheat and preheat-off (PreheatViewModel), burning and cut-off (CuttingViewModel).
    /// </summary>
    public enum OxyfuelDelayType
    {
        Preheat,
        PreheatOff,
        Burning,
        CutOff,
        Unknown
    }
}
