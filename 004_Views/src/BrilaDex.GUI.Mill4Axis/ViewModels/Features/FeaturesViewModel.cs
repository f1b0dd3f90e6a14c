/*
 * View model for the four-axis features view, built on the MvvmLight base. The features service
 * casts to this type and calls UpdateCurrentLicense each time it handles a license change.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Messages;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.ViewModels;
using System.ComponentModel;

namespace BrilaDex.GUI.Mill4Axis.ViewModels.Features
{
    public class FeaturesViewModel : ViewModelBase
    {
        #region CONSTRUCTORS
    
        public FeaturesViewModel()
        {
            // Matches the service's design-time check, so designer instances skip the license
            // lookup.
            if(LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                UpdateUserLicenseType();
            }
        }


        private void UpdateUserLicenseType() { }

        internal void UpdateCurrentLicense() { }
        #endregion
        }
}
