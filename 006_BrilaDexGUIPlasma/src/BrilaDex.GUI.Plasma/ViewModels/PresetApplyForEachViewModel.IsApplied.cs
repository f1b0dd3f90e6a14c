namespace BrilaDex.GUI.Plasma.ViewModels
{
    public partial class PresetApplyForEachViewModel
    {
        /// <summary>
        /// Whether the window's choice is done (applied or cancelled): the window closes on it, and the library
        /// clears it before it shows the window again.
        /// </summary>
        public bool IsApplied
        {
            get { return CloseTrigger; }
            set { CloseTrigger = value; }
        }
    }
}
