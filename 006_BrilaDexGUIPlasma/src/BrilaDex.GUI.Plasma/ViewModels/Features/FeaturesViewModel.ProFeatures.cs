using FLEIODLEDMMBOKDNCLIFNFFAHIIAPDLLOHCB;

namespace BrilaDex.GUI.Plasma.ViewModels.Features
{
    public partial class FeaturesViewModel
    {
        /// <summary>
        /// The parameters of the full (PAID) version: tube diameter, smart burn height, minimal regulation speed and
        /// the arc slowdown (the "Pro" parts of the regulation parameters and of the apply-for-each window).
        /// </summary>
        public bool ProFeaturesEnabled => LicenseStatus.GetInstance().IsFullVersion();

        /// <summary>
        /// LicenseStatus calls it after the licence level changed.
        /// </summary>
        internal void CGIPDOONLAMFEKOIOEAADPLNPBMHFFAMAGCJ() => RaisePropertyChanged(string.Empty);
    }
}
