/*
 * Holds a server address, name, port and reconnect interval for data binding, along with a dirty
 * flag. Each property setter stores a new value only when it differs from the current one, then
 * sets AreChanged and raises PropertyChanged with the property's name. Nothing in this class
 * resets AreChanged, so callers must clear it themselves. DeepClone copies the four settings
 * through a private constructor into a fresh instance, which starts with AreChanged false and no
 * PropertyChanged subscribers.
 */
using BrilaDex.GUI.Shared.Abstract;
using System;
using System.ComponentModel;
using System.Windows;
using System.Xml.Serialization;
using GalaSoft.MvvmLight.Messaging;

namespace BrilaDex.GUI.Models
{
    public partial class NetworkSettings : IDeepClonable<NetworkSettings>, INotifyPropertyChanged
    {
        #region Fields

        private string _srvAddress;
        private int _srvPort;
        private string _srvName;
        private int _reconnectInterval;
        private bool _areChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Setting this flag raises no PropertyChanged, so bound views are not told when it flips.
        /// </summary>
        public bool AreChanged
        {
            get { return _areChanged; }
            set
            {
                _areChanged = value;
            }
        }
        public int ReconnectInterval
        {
            get { return _reconnectInterval; }
            set
            {
                // Assigning the current value returns early, so it neither marks the settings
                // changed nor notifies listeners.
                if (_reconnectInterval != value)
                {
                    _reconnectInterval = value;
                    AreChanged = true;
                    RaisePropertyChanged("ReconnectInterval");
                }
            }
        }
        public int SrvPort
        {
            get { return _srvPort; }
            set
            {
                if (_srvPort != value)
                {
                    _srvPort = value;
                    AreChanged = true;
                    RaisePropertyChanged("SrvPort");
                }
            }
        }
        public string SrvAddress
        {
            get { return _srvAddress; }
            set
            {
                // String != compares contents, so an equal string from another reference counts as
                // no change.
                if (_srvAddress != value)
                {
                    _srvAddress = value;
                    AreChanged = true;
                    RaisePropertyChanged("SrvAddress");
                }
            }
        }
        public string SrvName
        {
            get { return _srvName; }
            set
            {
                if (_srvName != value)
                {
                    _srvName = value;
                    AreChanged = true;
                    RaisePropertyChanged("SrvName");
                }
            }
        }
        #endregion Properties

        #region Constructors

        public NetworkSettings()
        {
            // Fields are written directly, bypassing the setters, so a new instance starts with
            // AreChanged false and raises no notifications.
            _reconnectInterval = -1;
            _srvAddress = String.Empty;
            _srvName = String.Empty;
            _srvPort = -1;
        }
        private NetworkSettings(NetworkSettings obj)
        {
            // The dirty flag is not copied, so a clone starts with AreChanged false even if the
            // source was changed.
            _reconnectInterval = obj._reconnectInterval;
            _srvAddress = obj._srvAddress;
            _srvName = obj._srvName;
            _srvPort = obj._srvPort;
        }

        #endregion Constructors

        #region Public Methods

        public NetworkSettings DeepClone() { return new NetworkSettings(this); }

        #endregion Public Methods

        #region NotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string name)
        {
            // With no subscribers the event is null and the notification is skipped.
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion NotifyPropertyChanged
    }
}
