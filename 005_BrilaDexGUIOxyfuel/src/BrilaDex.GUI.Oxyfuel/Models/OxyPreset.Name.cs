namespace BrilaDex.GUI.Oxyfuel.Models
{
    public partial class OxyPreset
    {
        /// <summary>
        /// The preset's name (its metadata's).
        /// </summary>
        public string Name => _metadata.Name;
    }
}
