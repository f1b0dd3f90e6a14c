namespace BrilaDex.GUI.Views
{
    public partial class RecentFilesView
    {
        /// <summary>
        /// Whether the list was left with Escape (MainCore resets it before showing the list).
        /// </summary>
        public bool EscapePressed { get; set; }
    }
}
