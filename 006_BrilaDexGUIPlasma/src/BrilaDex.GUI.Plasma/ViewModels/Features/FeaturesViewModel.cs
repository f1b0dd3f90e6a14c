/*
 * The constructor returns early in designer mode, so Initialize runs only at real runtime and
 * never inside design-time previews.
 */
using System.ComponentModel;

using GalaSoft.MvvmLight;

using BrilaDex.GUI.Plasma.Server;

namespace BrilaDex.GUI.Plasma.ViewModels.Features
{
    public partial class FeaturesViewModel : ViewModelBase
    {
        public FeaturesViewModel()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) { return; }

            Initialize();
        }

        private void Initialize()
        {
        }
    }
}
