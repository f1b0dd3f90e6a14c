namespace BrilaDex.GUI.Oxyfuel.Enumerations
{
    /// <summary>
    /// How the torch height is controlled (control OxyModeID): an external Z regulator, the up/down outputs or by hand.
    /// </summary>
    public enum OxyfuelMode
    {
        ExternalZ,
        UpDown,
        Manual
    }
}
