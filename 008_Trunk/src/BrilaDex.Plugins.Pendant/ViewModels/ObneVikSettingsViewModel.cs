/*
 * Holds a pendant device's editable IP address, mask and static-or-dynamic mode for a settings
 * page. UpdateSettings must run first with an IPDevDescr: it seeds settingsToApply from the
 * device's values, and every later edit through the bound properties or commands is written into
 * that object. GetSettingsToApply compares the edits with the device's values and returns null
 * when mode, address and mask all match.
 */
using System;
using System.Net;
using System.Windows.Input;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.ObneVikModule;
using BrilaDex.Plugins.Pendant.ObneVikModule.Devices;
using BrilaDex.Plugins.Pendant.ViewModels;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace BrilaDex.Plugins.Pendant.ViewModels
{
    public class ObneVikSettingsViewModel : ViewModelBase, IPendantSettingsViewModel
    {
        #region Fileds

        private string _ipAddress = "0.0.0.0";
        private string _ipMask = "0.0.0.0";
        private bool _useDynamicIP;

        /// <summary>
        /// Null until UpdateSettings receives an IPDevDescr; the IpAddress and IpMask setters write
        /// into it.
        /// </summary>
        private IPData settingsToApply;
        private IPDevDescr deviceSettings;
        private PendantSettingsViewModel pendantSettingsVM;
        
        #endregion

        #region Binding Properties

        /// <summary>
        /// Compares as strings, then parses with IPAddress.Parse, which throws FormatException for
        /// text that is not an address.
        /// </summary>
        public string IpAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                if (!_ipAddress.Equals(value))
                {
                    _ipAddress = value;
                    settingsToApply.Address = IPAddress.Parse(_ipAddress);
                    RaisePropertyChanged(() => IpAddress);
                }
            }
        }

        public string IpMask
        {
            get
            {
                return _ipMask;
            }
            set
            {
                if (!_ipMask.Equals(value))
                {
                    _ipMask = value;
                    settingsToApply.Mask = IPAddress.Parse(_ipMask);
                    RaisePropertyChanged(() => IpMask);
                }
            }
        }

        /// <summary>
        /// Both mode setters discard values; the mode changes only through SettingsChangedCommand,
        /// and the two properties always report opposite values.
        /// </summary>
        public bool UseDynamicIP
        {
            get { return _useDynamicIP; }
            set { }
        }

        public bool UseStaticIP
        {
            get { return !_useDynamicIP; }
            set { }
        }

        #endregion

        #region Commands

        private ICommand _SettingsChangedCommand;
        public ICommand SettingsChangedCommand
        {
            get
            {
                return _SettingsChangedCommand
                    ?? (_SettingsChangedCommand = new RelayCommand<bool>(SettingsChanged));
            }
        }

        private ICommand _FactoryDefaultSettingsCommand;
        public ICommand FactoryDefaultSettingsCommand
        {
            get
            {
                return _FactoryDefaultSettingsCommand
                  ?? (_FactoryDefaultSettingsCommand = new RelayCommand(SetFactoryDefaultSettings));
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the ObneVikSettingsViewModel class.
        /// </summary>
        public ObneVikSettingsViewModel()
        {
        }

        public void Initialize(object pendantSettingsVM)
        {
            this.pendantSettingsVM = (PendantSettingsViewModel)pendantSettingsVM;
        }

        /// <summary>
        /// A true parameter selects static addressing. Both mode properties are notified together,
        /// and the parent settings view model is flagged as changed.
        /// </summary>
        private void SettingsChanged(bool isStatic)
        {
            if (isStatic)
            {
                _useDynamicIP = false;
            }
            else
            {
                _useDynamicIP = true;
            }

            settingsToApply.Static = !_useDynamicIP;

            RaisePropertyChanged(() => UseDynamicIP);
            RaisePropertyChanged(() => UseStaticIP);

            pendantSettingsVM.SettingsChanged = true;
        }
        
        /// <summary>
        /// Non-IPDevDescr input leaves deviceSettings null and changes nothing else. Gate is always
        /// set to the same fixed value and is never compared later. RaisePropertyChanged with an
        /// empty name tells bindings that every property changed.
        /// </summary>
        public void UpdateSettings(object settings)
        {
            deviceSettings = settings as IPDevDescr;
            if (deviceSettings != null)
            {                
                settingsToApply = new IPData();
                settingsToApply.Gate = IPAddress.Parse("0.0.0.0");
                settingsToApply.Address = IPAddress.Parse(deviceSettings.Address.ToString());
                settingsToApply.Mask = IPAddress.Parse(deviceSettings.DevSubnetMask.ToString());
                IpAddress = deviceSettings.Address.ToString();
                IpMask = deviceSettings.DevSubnetMask.ToString();
                _useDynamicIP = deviceSettings.DHCP;
                settingsToApply.Static = !deviceSettings.DHCP;
                RaisePropertyChanged(string.Empty);                               
            }
        }

        public object GetSettingsToApply()
        {
            if (SettingsAreEqual(deviceSettings, settingsToApply))
            {
                return null;
            }
            else
            {
                return settingsToApply;
            }
        }

        /// <summary>
        /// DHCP true means dynamic, so a matching edit has Static false. If DHCP equals Static, the
        /// mode differs: for example, DHCP true with Static true returns false. IPAddress.Equals
        /// compares address values, not references.
        /// </summary>
        private bool SettingsAreEqual(IPDevDescr curSettings, IPData newSettings)
        {            
            if (curSettings.DHCP.Equals(newSettings.Static))
            {
                return false;
            }
            if (!curSettings.Address.Equals(newSettings.Address))
            {
                return false;
            }
            if (!curSettings.DevSubnetMask.Equals(newSettings.Mask))
            {
                return false;
            }            
            return true;
        }

        /// <summary>
        /// Goes through the setters, so settingsToApply and the bindings are both updated. The
        /// addressing mode and the parent's changed flag are left untouched.
        /// </summary>
        private void SetFactoryDefaultSettings()
        {
            IpAddress = "192.168.10.11";
            IpMask = "255.255.255.0";
        }
    }
}
