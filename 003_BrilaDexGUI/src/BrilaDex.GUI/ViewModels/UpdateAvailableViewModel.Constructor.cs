using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;

namespace BrilaDex.GUI.ViewModels
{
    public partial class UpdateAvailableViewModel
    {
        /// <summary>
        /// The update found (PmControls.UpdateInfo) in the texts of the current language.
        /// </summary>
        public UpdateAvailableViewModel()
        {
            _pmMain = SimpleIoc.Default.GetInstance<PmControls>();
            _stringResources = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            UpdateReleaseNotes();
        }
    }
}
