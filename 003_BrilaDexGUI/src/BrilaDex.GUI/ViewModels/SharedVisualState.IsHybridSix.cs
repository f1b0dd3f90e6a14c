namespace BrilaDex.GUI.ViewModels
{
    public partial class SharedVisualState
    {
        /// <summary>
        /// True on the hybrid six machine, whose settings show the axes of a four-axis module only
        /// (ConfigurationDataViewModel.InitConfigVisualState). Nothing in this program sets it.
        /// </summary>
        public bool IsHybridSix { get; set; }
    }
}
