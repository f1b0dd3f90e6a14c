using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Plasma.ViewModels.Features;
using BrilaDex.GUI.ViewModels;
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Models;

namespace FLEIODLEDMMBOKDNCLIFNFFAHIIAPDLLOHCB
{
    internal class LicenseStatus
    {
        private static readonly Lazy<LicenseStatus> instance = new Lazy<LicenseStatus>(() => new LicenseStatus());

        private readonly EventHandler<EventArgs<LicenseType>> licenseTypeChangedHandler;

        private readonly Object featuresViewModel;

        private LicenseType licenseType;

        private bool isFullVersion;

        internal static LicenseStatus GetInstance()
        {
            return instance.Value;
        }

        internal EventHandler<EventArgs<LicenseType>> GetLicenseTypeChangedHandler()
        {
            return this.licenseTypeChangedHandler;
        }

        internal LicenseType GetLicenseType()
        {
            return this.licenseType;
        }

        private void SetLicenseType(LicenseType value)
        {
            this.licenseType = value;
        }

        internal bool IsFullVersion()
        {
            return this.isFullVersion;
        }

        private void SetFullVersion(bool value)
        {
            this.isFullVersion = value;
        }

        private LicenseStatus()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            featuresViewModel = SimpleIoc.Default.GetInstance<FeaturesViewModel>();
            licenseTypeChangedHandler = new EventHandler<EventArgs<LicenseType>>(OnLicenseTypeChanged);
        }

        private void OnLicenseTypeChanged(object sender, EventArgs<LicenseType> e)
        {
            if (sender is LicenseEditionInfoViewModel)
            {
                if (e == null)
                {
                    return;
                }
                SetLicenseType(e.Data);
                ApplyLicenseType();
                PMExceptionHandler.LogMessage(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(20472), 
                    PMExceptionHandler.Level.DEBUG, 
                    "");
                return;
            }
            PMExceptionHandler.LogMessage(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(20540), 
                PMExceptionHandler.Level.WARN, 
                "");
        }

        private void ApplyLicenseType()
        {
            var type = GetLicenseType();
            switch (type)
            {
                case LicenseType.FREE:
                    ApplyFreeLicense();
                    break;
                case LicenseType.TRIAL:
                    ApplyTrialLicense();
                    break;
                case LicenseType.PAID:
                    ApplyPaidLicense();
                    break;
                case LicenseType.NONE:
                    PMExceptionHandler.LogMessage(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(20668), PMExceptionHandler.Level.WARN, "");
                    break;
                default:
                    PMExceptionHandler.LogMessage(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(20798), PMExceptionHandler.Level.WARN, "");
                    break;
            }
            if (featuresViewModel != null)
            {
                ((FeaturesViewModel)featuresViewModel).CGIPDOONLAMFEKOIOEAADPLNPBMHFFAMAGCJ();
            }
        }

        private void ApplyFreeLicense()
        {
            if (GetLicenseType() == LicenseType.FREE)
            {
                SetFullVersion(false);
            }
        }

        private void ApplyTrialLicense()
        {
            if (GetLicenseType() == LicenseType.TRIAL)
            {
                SetFullVersion(false);
            }
        }

        private void ApplyPaidLicense()
        {
            if (GetLicenseType() == LicenseType.PAID)
            {
                SetFullVersion(true);
            }
        }
    }
}
