using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.ViewModels;
using DistanceUnits = BrilaDex.GUI.Shared.Enumerations.DistanceUnits;
using BrilaDex.GUI.Shared.Models;
using OxyfuelLocalizationManager = BrilaDex.GUI.Oxyfuel.ViewLocatorBase;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public partial class OxyfuelPresetViewModel : ViewModelBase
    {
        public double PreheatDelay
        {
            get
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return 0;
                }
                if (!PMID.OxyPreheatDelayID.UnitConversionNecessary)
                {
                    return LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatDelay;
                }
                DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DistanceUnits;
                DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Metadata.DistanceUnits;
                return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(presetUnits, displayUnits,
                    LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatDelay, inversed: false);
            }
            set
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }
                double newValue;
                if (PMID.OxyPreheatDelayID.UnitConversionNecessary)
                {
                    DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DistanceUnits;
                    DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Metadata.DistanceUnits;
                    newValue = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(displayUnits, presetUnits, value, inversed: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatDelay - newValue) < Tolerance)
                {
                    return;
                }
                LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatDelay = newValue;
                RaisePropertyChanged("PreheatDelay");
            }
        }

        public double PreheatOffDelay
        {
            get
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return 0;
                }
                if (!PMID.OxyPreheatOffDelayID.UnitConversionNecessary)
                {
                    return LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatOffDelay;
                }
                DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DistanceUnits;
                DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Metadata.DistanceUnits;
                return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(presetUnits, displayUnits,
                    LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatOffDelay, inversed: false);
            }
            set
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }
                double newValue;
                if (PMID.OxyPreheatOffDelayID.UnitConversionNecessary)
                {
                    DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DistanceUnits;
                    DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Metadata.DistanceUnits;
                    newValue = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(displayUnits, presetUnits, value, inversed: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatOffDelay - newValue) < Tolerance)
                {
                    return;
                }
                LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatOffDelay = newValue;
                RaisePropertyChanged("PreheatOffDelay");
            }
        }

        public double BurningDelay
        {
            get
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return 0;
                }
                if (!PMID.OxyBurningDelayID.UnitConversionNecessary)
                {
                    return LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.BurningDelay;
                }
                DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DistanceUnits;
                DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Metadata.DistanceUnits;
                return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(presetUnits, displayUnits,
                    LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.BurningDelay, inversed: false);
            }
            set
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }
                double newValue;
                if (PMID.OxyBurningDelayID.UnitConversionNecessary)
                {
                    DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DistanceUnits;
                    DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Metadata.DistanceUnits;
                    newValue = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(displayUnits, presetUnits, value, inversed: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.BurningDelay - newValue) < Tolerance)
                {
                    return;
                }
                LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.BurningDelay = newValue;
                RaisePropertyChanged("BurningDelay");
            }
        }

        public double CutOffDelay
        {
            get
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return 0;
                }
                if (!PMID.OxyCutOffDelayID.UnitConversionNecessary)
                {
                    return LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CutOffDelay;
                }
                DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DistanceUnits;
                DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Metadata.DistanceUnits;
                return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(presetUnits, displayUnits,
                    LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CutOffDelay, inversed: false);
            }
            set
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }
                double newValue;
                if (PMID.OxyCutOffDelayID.UnitConversionNecessary)
                {
                    DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DistanceUnits;
                    DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Metadata.DistanceUnits;
                    newValue = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(displayUnits, presetUnits, value, inversed: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CutOffDelay - newValue) < Tolerance)
                {
                    return;
                }
                LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CutOffDelay = newValue;
                RaisePropertyChanged("CutOffDelay");
            }
        }

        public OxyfuelPresetViewModel()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            JNLBIDOCOBEDAAFLGECMMOBHPMJBPOJBFHJH = (ResourceDictionary)SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            MPGHJCDNLGIFLADEGEPNDOOLDBFDAEHHGMBM = (ResourceDictionary)SimpleIoc.Default.GetInstance<OxyfuelLocalizationManager>().LanguageDictionary;

            BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN = SimpleIoc.Default.GetInstance<PmControls>();
            EDLHADMALKMOFPPGMIHPCIPGAMAHEAJKCEMP = SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();
            KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG = SimpleIoc.Default.GetInstance<ClientVisualState>();
            HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC = SimpleIoc.Default.GetInstance<ParametersViewModel>();
            CMJBADDLOCKAGJPMFLBAJLAHJNJPOIENNPPH = SimpleIoc.Default.GetInstance<PreheatViewModel>();
            FBLDMLBPMEOHLHKGMMFLFCMEHEOCFODGKPBL = SimpleIoc.Default.GetInstance<CuttingViewModel>();
            FCPKCFMACEIGCGKBNAIIEENBBLLIFKKECJPD = new Library.OxyPresetLibrary();
            KHBDBMPECNFMELFBMPIAIHFGGKLBEMFGCMCH = SimpleIoc.Default.GetInstance<AccessControlViewModel>();

            OIBCLMIGOCAJFLGECPBHBBCKOBPMEIGMIPIE = new ObservableCollection<string>();

            OEBDECJKLMPOFMLFFIFBLIINHMHKBJEPFHAC = OnPresetUpdatedFromClient;
            DPMJDDMFCONGJGBHNHHECNPJKAFKEDGIABGK = OnClientSettingsSaved;
        }

        #region Methods
        private void CloseWindow(RoutedEventArgs d)
        {
            KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.ChildWindowOpened = true;
            var win = (Window)d.OriginalSource;
            CIEDNGCNJJMIOFHFCPEONLMHBMFPAPBPKECE = win.GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;
            if (CIEDNGCNJJMIOFHFCPEONLMHBMFPAPBPKECE != null)
            {
                CIEDNGCNJJMIOFHFCPEONLMHBMFPAPBPKECE.Focus();
            }
            else
            {
                PMExceptionHandler.Capture("", PMExceptionHandler.Level.SILENT, "");
            }
            PresetIsSelected = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD != null;
            RestoreCommonSettings();
        }

        private void HideOxyfuelPreset()
        {
            KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.ChildWindowOpened = false;
        }
        #endregion
    }
}
