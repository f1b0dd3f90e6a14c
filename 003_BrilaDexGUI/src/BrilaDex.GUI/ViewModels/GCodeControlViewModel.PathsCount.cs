namespace BrilaDex.GUI.ViewModels
{
    public partial class GCodeControlViewModel
    {
        /// <summary>
        /// Number of paths of the loaded file the preview may drop (MainCore hands it to the preview control).
        /// </summary>
        public int IltPathsCount { get; set; }
    }
}
