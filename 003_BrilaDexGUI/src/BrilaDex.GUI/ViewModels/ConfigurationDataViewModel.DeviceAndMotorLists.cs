using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Network;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.XmlConfiguration;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// This class contains all data properties used to create the configuration window.
    /// </summary>
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Servers

        /// <summary>
        /// Fetches all available servers and updates the ServerList.
        /// </summary>
        public void UpdateServerList()
        {
            //Fetch available servers
            var servers = DiscoveryServers.Search();

            var tempList = _xmlConfig.ParseAllServers(servers);

            //Update the ServerList from a dispatcher thread.
            UtilityMethods.RunInDispatcherThread(() => AllServers = new ObservableCollection<ServerInfo>(tempList));

            if (!_visualState.SettingsAreOpen) return;

            RaisePropertyChanged(PropNames.AllServers);
            RaisePropertyChanged(PropNames.SelectedServer);
        }

        #endregion Servers

        #region Devices

        /// <summary>
        /// Resets the list of devices so that it only holds the empty device.
        /// </summary>
        private void ResetDeviceList()
        {
            lock (SyncLockerObject)
            {
                _deDevices = new List<DeviceInfo>
                                 {
                                     new DeviceInfo
                                         {
                                             ModelName = _localizationDictionary[StringsDictKeys.IoDeviceNone] as string,
                                         }
                                 };

                _allDevicesView = CollectionViewSource.GetDefaultView(_deDevices);
            }
        }

        /// <summary>
        /// Refreshes the list of available devices.
        /// </summary>
        private void RefreshDeviceList()
        {
            var isUpdating = false;

            var temp2 = _pmControlsService.GetStringValue((CompositeID)xk()).Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries);

            IEnumerable<DeviceInfo> parsedDevicesTemp;

            if (temp2.Any())
            {
                var parsers = _xmlConfig.DeviceFactory.CreateParser(temp2.First());
                parsedDevicesTemp = parsers.ParseAllDevices(temp2);
            }
            else parsedDevicesTemp = new List<DeviceInfo>();

            if (SelectedDevice == null ||
                (!parsedDevicesTemp.Contains(SelectedDevice) && !string.IsNullOrEmpty(SelectedDevice.OriginalDescriptor)))
            {
                isUpdating = true;
                _visualState.IsUpdatingConfig = true;
            }

            if (_deDevices != null && _deDevices.Count > 0)
            {
                var removedDevices = new List<DeviceInfo>();

                for (var i = 1; i < _deDevices.Count; i++)
                {
                    if (parsedDevicesTemp.Contains(_deDevices[i]))
                        continue;
                    removedDevices.Add(_deDevices[i]);
                }

                foreach (var item in removedDevices)
                {
                    _deDevices.Remove(item);
                }

                foreach (var device in parsedDevicesTemp)
                {
                    if (_deDevices.Contains(device))
                        continue;
                    _deDevices.Add(device);
                }

                RaiseAllDevicesViewChanged();
            }

            if (_allDevicesView != null)
            {
                _allDevicesView.CurrentChanged -= OnDevicesCurrentChanged;

                UtilityMethods.RunInDispatcherThread(RefreshAllDevicesView, null);

                _allDevicesView.CurrentChanged += OnDevicesCurrentChanged;
            }

            if (isUpdating) _visualState.IsUpdatingConfig = false;
        }

        #endregion Devices

        #region Spindle

        /// <summary>
        /// Adds all available spindle choices to the spindle mode list.
        /// </summary>
        private void FillSpindleModeContainer()
        {
            lock (ApplyingModificationsLockerObject)
            {
                if (_spindleModeNames.Count > 0)
                    _spindleModeNames.Clear();

                _spindleModeNames.Add(new SpindleModeName(SpindleMode.Discrete, _localizationDictionary[StringsDictKeys.SpindleDiscreteName] as string));

                _spindleModeNames.Add(new SpindleModeName(SpindleMode.Analog, _localizationDictionary[StringsDictKeys.SpindleAnalogName] as string));
            }

            if (_visualState.SettingsAreOpen) RaisePropertyChanged(PropNames.SpindleModes);
        }

        #endregion Spindle

        #region Motors

        /// <summary>
        /// Tracks the highest motor count reported by the server and refreshes the motor viewmodels.
        /// </summary>
        private void FillMotorVMList()
        {
            if (ServerSettingsLocalCopy == null) return;

            //Remember the highest motor count reported by the server.
            if (ServerSettingsLocalCopy.Device.MotorsMax > _highestMotorCount)
                _highestMotorCount = ServerSettingsLocalCopy.Device.MotorsMax;

            //We are going to operate on the UI thread.
            UtilityMethods.RunInDispatcherThread(CreateMotorPinViews, null);
        }

        /// <summary>
        /// Creates any missing <see cref="CollectionViewEntity"/> over <see cref="HardwarePins"/>.
        /// Collection should be pre-cleaned before call for optimal speeds.
        /// </summary>
        /// <param name="vmCollection">Collection the new <see cref="CollectionViewEntity"/> should be added to, collection should be pre-cleaned for optimal speed.</param>
        /// <param name="count">Max count of <see cref="CollectionViewEntity"/> there should be in the <paramref name="vmCollection"/>.</param>
        /// <param name="filter">Filter callback that will be called when creating the <see cref="CollectionViewEntity"/>.</param>
        private void CreateMissingMotorVMs(ICollection<CollectionViewEntity> vmCollection, int count, Predicate<object> filter)
        {
            //We shouldn't create anything if count is below 1.
            if (count <= 0) return;
            //We shouldn't create anything if collection is null.
            if (vmCollection == null) return;
            //We want to make sure that we don't create extra collection.
            if (vmCollection.Count >= count) return;

            var newCollectionToCreate = count - vmCollection.Count;

            //Create missing collections and apply a new binding.
            for (var i = 0; i < newCollectionToCreate; i++)
            {
                var collectionViewEntity = new CollectionViewEntity(new CollectionViewSource { Source = HardwarePins }, filter);

                //Force refresh of CollectionViewEntity
                collectionViewEntity.View.Refresh();

                vmCollection.Add(collectionViewEntity);
            }
        }

        #endregion Motors

        #region Config

        /// <summary>
        /// Updates the <see cref="ServerSettingsLocalCopy"/> from the server settings and creates a server entry if none is known.
        /// </summary>
        private void UpdateServerSettingsData()
        {
            _visualState.IsUpdatingConfig = true;

            if (_pmControlsService.ServerSettings != null)
                ServerSettingsLocalCopy = _pmControlsService.ServerSettings.DeepClone();

            if (SelectedServer == null && AllServers == null)
            {
                _selectedServer = new ServerInfo
                    {
                        IpAddress = ClientSettingsLocalCopy.Network.SrvAddress,
                        Port = ClientSettingsLocalCopy.Network.SrvPort,
                        DnsName = ClientSettingsLocalCopy.Network.SrvName
                    };

                if (ServerSettingsLocalCopy != null)
                    _selectedServer.Name = ServerSettingsLocalCopy.Server.SrvName;

                _selectedServer.Version = _pmControlsService.GetStringValue((CompositeID)xp());
                _selectedServer.ClientsConnected = (int)_pmControlsService.GetValue((CompositeID)xq());

                UpdateServerList(_selectedServer);
            }

            _visualState.IsUpdatingConfig = false;
        }

        /// <summary>
        /// Updates the <see cref="ClientSettingsLocalCopy"/> from the client settings.
        /// </summary>
        private void UpdateClientSettingsData()
        {
            _visualState.IsUpdatingConfig = true;

            ClientSettingsLocalCopy = _pmControlsService.ClientSettings.DeepClone();

            _visualState.IsUpdatingConfig = false;
        }

        /// <summary>
        /// Selects the server matching the current client settings.
        /// </summary>
        private void UpdateSelectedServer()
        {
            if (_allServers.Count <= 0) return;

            var temp = new ServerInfo();

            if (ClientSettingsLocalCopy != null)
            {
                temp.IpAddress = ClientSettingsLocalCopy.Network.SrvAddress;
                temp.Port = ClientSettingsLocalCopy.Network.SrvPort;
                temp.DnsName = ClientSettingsLocalCopy.Network.SrvName;
            }

            var hasChanges = false;

            if (_selectedServer != null)
            {
                if (_allServers.IndexOf(_selectedServer) <= -1)
                    hasChanges = true;
            }
            else
            {
                var index = _allServers.IndexOf(temp);

                if (index > -1)
                {
                    _selectedServer = _allServers[index];
                }
                else
                {
                    hasChanges = true;
                }
            }

            if (hasChanges) _selectedServer = _allServers.First();

            if (!_visualState.SettingsAreOpen) return;

            RaisePropertyChanged(() => AllServers);
            RaisePropertyChanged(() => SelectedServer);
        }

        #endregion Config
    }
}
