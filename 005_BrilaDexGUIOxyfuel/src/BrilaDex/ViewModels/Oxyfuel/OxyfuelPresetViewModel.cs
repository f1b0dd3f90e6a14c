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
                if (!NumericConverters.IsConversionRequired(OxyPreset.PreheatDelayValueType))
                {
                    return LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatDelay;
                }
                DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Client.Settings.DistanceUnits;
                DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Settings.DistanceUnits;
                return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertToN_UnitsIfNecessary(presetUnits, displayUnits,
                    LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatDelay, isTimeValue: false);
            }
            set
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }
                double newValue;
                if (NumericConverters.IsConversionRequired(OxyPreset.PreheatDelayValueType))
                {
                    DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Client.Settings.DistanceUnits;
                    DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Settings.DistanceUnits;
                    newValue = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertToN_UnitsIfNecessary(displayUnits, presetUnits, value, isTimeValue: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatDelay - newValue) < PmControls.MillisecondsEpsilon)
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
                if (!NumericConverters.IsConversionRequired(OxyPreset.PreheatOffDelayValueType))
                {
                    return LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatOffDelay;
                }
                DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Client.Settings.DistanceUnits;
                DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Settings.DistanceUnits;
                return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertToN_UnitsIfNecessary(presetUnits, displayUnits,
                    LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatOffDelay, isTimeValue: false);
            }
            set
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }
                double newValue;
                if (NumericConverters.IsConversionRequired(OxyPreset.PreheatOffDelayValueType))
                {
                    DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Client.Settings.DistanceUnits;
                    DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Settings.DistanceUnits;
                    newValue = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertToN_UnitsIfNecessary(displayUnits, presetUnits, value, isTimeValue: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.PreheatOffDelay - newValue) < PmControls.MillisecondsEpsilon)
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
                if (!NumericConverters.IsConversionRequired(OxyPreset.BurningDelayValueType))
                {
                    return LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.BurningDelay;
                }
                DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Client.Settings.DistanceUnits;
                DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Settings.DistanceUnits;
                return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertToN_UnitsIfNecessary(presetUnits, displayUnits,
                    LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.BurningDelay, isTimeValue: false);
            }
            set
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }
                double newValue;
                if (NumericConverters.IsConversionRequired(OxyPreset.BurningDelayValueType))
                {
                    DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Client.Settings.DistanceUnits;
                    DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Settings.DistanceUnits;
                    newValue = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertToN_UnitsIfNecessary(displayUnits, presetUnits, value, isTimeValue: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.BurningDelay - newValue) < PmControls.MillisecondsEpsilon)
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
                if (!NumericConverters.IsConversionRequired(OxyPreset.CutOffDelayValueType))
                {
                    return LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CutOffDelay;
                }
                DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Client.Settings.DistanceUnits;
                DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Settings.DistanceUnits;
                return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertToN_UnitsIfNecessary(presetUnits, displayUnits,
                    LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CutOffDelay, isTimeValue: false);
            }
            set
            {
                if (LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD == null)
                {
                    return;
                }
                double newValue;
                if (NumericConverters.IsConversionRequired(OxyPreset.CutOffDelayValueType))
                {
                    DistanceUnits displayUnits = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.Client.Settings.DistanceUnits;
                    DistanceUnits presetUnits = LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.Settings.DistanceUnits;
                    newValue = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertToN_UnitsIfNecessary(displayUnits, presetUnits, value, isTimeValue: false);
                }
                else
                {
                    newValue = value;
                }
                if (Math.Abs(LHDMNGOHNMPJDCJDNDBLKGLKOOFBMEALLJDD.CutOffDelay - newValue) < PmControls.MillisecondsEpsilon)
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

            JNLBIDOCOBEDAAFLGECMMOBHPMJBPOJBFHJH = (ResourceDictionary)SimpleIoc.Default.GetInstance<LocalizationManager>().ResourceDictionary;
            MPGHJCDNLGIFLADEGEPNDOOLDBFDAEHHGMBM = (ResourceDictionary)SimpleIoc.Default.GetInstance<OxyfuelLocalizationManager>().ResourceDictionary;

            BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN = SimpleIoc.Default.GetInstance<PmControls>();
            EDLHADMALKMOFPPGMIHPCIPGAMAHEAJKCEMP = SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();
            KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG = SimpleIoc.Default.GetInstance<ClientVisualState>();
            HAAINEPJPJOAEJFMFMEDHHKENBMKDPFCHGFC = SimpleIoc.Default.GetInstance<ParametersViewModel>();
            CMJBADDLOCKAGJPMFLBAJLAHJNJPOIENNPPH = SimpleIoc.Default.GetInstance<PreheatViewModel>();
            FBLDMLBPMEOHLHKGMMFLFCMEHEOCFODGKPBL = SimpleIoc.Default.GetInstance<CuttingViewModel>();
            FCPKCFMACEIGCGKBNAIIEENBBLLIFKKECJPD = new ViewModels.Oxyfuel.Models.OxyfuelCutter();
            KHBDBMPECNFMELFBMPIAIHFGGKLBEMFGCMCH = SimpleIoc.Default.GetInstance<AccessControlViewModel>();

            OIBCLMIGOCAJFLGECPBHBBCKOBPMEIGMIPIE = new ObservableCollection<string>();

            OEBDECJKLMPOFMLFFIFBLIINHMHKBJEPFHAC = ClientSettingValuesProhibitedFromSetting;
            DPMJDDMFCONGJGBHNHHECNPJKAFKEDGIABGK = ClientOnSettingsUpdated;
        }

        #region Methods
        private void CloseWindow(RoutedEventArgs d)
        {
            KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SetOxyfuelPresetVisibility(true);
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
            KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SetOxyfuelPresetVisibility(false);
        }
        #endregion
    }
}
