namespace BrilaDex.GUI.ViewModels
{
    using GalaSoft.MvvmLight.Ioc;
    using BrilaDex.GUI.Core;

    public partial class RecentFilesViewModel
    {
        /// <summary>
        /// The list shows the recent files of the client settings (MainCore keeps them as files are opened).
        /// </summary>
        public RecentFilesViewModel()
        {
            this.recentFileList = SimpleIoc.Default.GetInstance<PmControls>().ClientSettings.File.RecentFiles;
        }
    }
}
