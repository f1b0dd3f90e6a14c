/*
 * DeviceInfo holds the identity, firmware and network details of one device for data binding. Each
 * notifying setter compares the old and new value, stores the new one and passes the property name
 * to the Raise helper. Setters whose values feed a computed property also pass that property's
 * name, so bound views re-read DisplayNameShort, DisplayNameFull or FullFirmwareVersion. Identity
 * rests only on the descriptor fixed at construction: Equals and GetHashCode compare nothing else,
 * so changing any other property leaves equality and the hash untouched.
 */
using System.ComponentModel;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Models
{
    #region DeviceInfo

    public partial class DeviceInfo : INotifyPropertyChanged, System.IEquatable<DeviceInfo>
    {
        private string _modelName;
        private string _serialNumber;
        private string _firmwareVersion;
        private string _buildTime;
        private string _versionGit;
        private string _ipAddress;
        private string _connectionType;
        private string _serverIpAddress;
        private string _serverIpMask;
        private string _ipMask;
        private string _ipGate;
        private bool _ipIsDynamic;
        private string _licenseState;
        private string _userDefinedName;
        /// <summary>
        /// Readonly and set only by a constructor, so the value that equality and hashing use
        /// cannot change after construction.
        /// </summary>
        private readonly string _originalDescriptor;
        /// <summary>
        /// Unlike the other setters, Marker raises no change notification, so bound views do not
        /// see updates to it.
        /// </summary>
        private string _marker;

        public DeviceInfo()
        {
            // Every instance built by this constructor has the same empty descriptor, so all of
            // them are equal to each other and share one hash code.
            _originalDescriptor = string.Empty;
            // Assigning through the properties means each setter sees a null field, finds a
            // difference and raises its notifications. VersionGit, BuildTime, ServerIpAddress,
            // ServerIpMask and UserDefinedName are not set and stay null.
            ModelName = string.Empty;
            IpAddress = string.Empty;
            SerialNumber = string.Empty;
            LicenseState = string.Empty;
            FirmwareVersion = string.Empty;
            ConnectionType = string.Empty;
            IpMask = string.Empty;
            IpGate = string.Empty;
        }

        public DeviceInfo(string descriptor)
        {
            // The descriptor is stored as given; if it is null, GetHashCode and any Equals call
            // that reads this instance's descriptor throw NullReferenceException.
            _originalDescriptor = descriptor;
            ModelName = string.Empty;
            IpAddress = string.Empty;
            SerialNumber = string.Empty;
            LicenseState = string.Empty;
            FirmwareVersion = string.Empty;
            ConnectionType = string.Empty;
            IpMask = string.Empty;
            IpGate = string.Empty;
        }
        #region iEquatable

        public override int GetHashCode()
        {
            // Hashes the descriptor alone, which matches Equals, so instances that compare equal
            // land in the same hash bucket.
            return this.OriginalDescriptor.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The as cast yields null for any object that is not a DeviceInfo, and the typed
            // overload then returns false.
            return this.Equals(obj as DeviceInfo);
        }

        public bool Equals(DeviceInfo obj)
        {
            // string.Equals(string) compares ordinally and is case-sensitive, so descriptors
            // differing only in letter case count as different devices.
            return obj != null && obj.OriginalDescriptor.Equals(this.OriginalDescriptor);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region НеИнтересНоДолжно

        public string OriginalDescriptor  => _originalDescriptor;

        public string Marker
        {
            get => _marker;
            set
            {
                _marker = value;
            }
        }

        public bool IpIsDynamic
        {
            get { return _ipIsDynamic; }
            set
            {
                // Returning early on an unchanged value suppresses redundant notifications; string
                // setters below use == for the same check, which compares contents.
                if (_ipIsDynamic == value)
                    return;

                _ipIsDynamic = value;
                this.PropertyChanged.Raise(this, "IpIsDynamic");
            }
        }

        public string LicenseState
        {
            get { return _licenseState; }
            set
            {
                if (_licenseState == value)
                    return;

                _licenseState = value;
                this.PropertyChanged.Raise(this, "LicenseState");
            }
        }
        public string ServerIpAddress
        {
            get { return _serverIpAddress; }
            set
            {
                if (_serverIpAddress == value)
                    return;

                _serverIpAddress = value;
                this.PropertyChanged.Raise(this, "ServerIpAddress");
            }
        }
        public string ServerIpMask
        {
            get => _serverIpMask;
            set
            {
                if (_serverIpMask == value)
                    return;

                _serverIpMask = value;
                this.PropertyChanged.Raise(this, "ServerIpMask");
            }
        }

        public string IpGate
        {
            get { return _ipGate; }
            set
            {
                if (_ipGate == value)
                    return;

                _ipGate = value;
                this.PropertyChanged.Raise(this, "IpGate");
            }
        }

        public string IpMask
        {
            get => _ipMask;
            set
            {
                if (_ipMask == value)
                    return;

                _ipMask = value;
                PropertyChanged.Raise(this, "IpMask");
            }
        }

        #endregion

        #region Интересно

        /// <summary>
        /// With ModelName "X100", UserDefinedName "Lab" and serial "ab12", this yields "X100 - Lab
        /// #AB12". An empty user name, or one equal to the model name, falls back to the short
        /// form. This branch does not test the serial, so an empty serial gives "X100 - Lab #".
        /// </summary>
        public string DisplayNameFull
            => string.IsNullOrEmpty(UserDefinedName) || _modelName.Equals(UserDefinedName)
                ? DisplayNameShort
                : _modelName + " - " + UserDefinedName + " #" + _serialNumber.ToUpperInvariant();

        /// <summary>
        /// With ModelName "X100" and serial "ab12", this yields "X100 #AB12"; an empty or null
        /// serial yields just "X100".
        /// </summary>
        public string DisplayNameShort
            => string.IsNullOrEmpty(_serialNumber)
                ? _modelName
                : _modelName + " #" + _serialNumber.ToUpperInvariant();

        public string ConnectionType
        {
            get => _connectionType;
            set
            {
                if (_connectionType == value)
                    return;

                _connectionType = value;
                this.PropertyChanged.Raise(this, "ConnectionType");
            }
        }
        public string IpAddress
        {
            get { return _ipAddress; }
            set
            {
                if (_ipAddress == value)
                    return;

                _ipAddress = value;
                this.PropertyChanged.Raise(this, "IpAddress");
            }
        }
        public string VersionGit
        {
            get => _versionGit;
            set
            {
                if (_versionGit == value)
                    return;
                _versionGit = value;
                this.PropertyChanged.Raise(this, "VersionGit");
                // FullFirmwareVersion is computed from this value, so its binding must be
                // refreshed too.
                this.PropertyChanged.Raise(this, "FullFirmwareVersion");
            }
        }

        public string BuildTime
        {
            get => _buildTime;
            set
            {
                if (_buildTime == value)
                    return;

                _buildTime = value;
                this.PropertyChanged.Raise(this, "BuildTime");
            }
        }

        public string FirmwareVersion
        {
            get => _firmwareVersion;
            set
            {
                if (_firmwareVersion == value)
                    return;

                _firmwareVersion = value;
                this.PropertyChanged.Raise(this, "FirmwareVersion");
                // FirmwareVersion is the first part of FullFirmwareVersion, so both names are
                // raised.
                this.PropertyChanged.Raise(this, "FullFirmwareVersion");
            }
        }

        public string ModelName
        {
            get => _modelName;
            set
            {
                if (_modelName == value)
                    return;

                _modelName = value;
                this.PropertyChanged.Raise(this, "ModelName");
                // The model name appears in both display names, so both are re-announced.
                this.PropertyChanged.Raise(this, "DisplayNameShort");
                this.PropertyChanged.Raise(this, "DisplayNameFull");
            }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber == value)
                    return;

                _serialNumber = value;
                this.PropertyChanged.Raise(this, "SerialNumber");
                // The serial feeds both display names, so both are re-announced.
                this.PropertyChanged.Raise(this, "DisplayNameShort");
                this.PropertyChanged.Raise(this, "DisplayNameFull");
            }
        }

        public string UserDefinedName
        {
            get { return _userDefinedName; }
            set
            {
                if (_userDefinedName == value)
                    return;

                _userDefinedName = value;
                this.PropertyChanged.Raise(this, "UserDefinedName");
                // Only the full display name uses the user-defined name, so the short name is not
                // raised.
                this.PropertyChanged.Raise(this, "DisplayNameFull");
            }
        }
        public string FullFirmwareVersion
        {
            get
            {
                // With firmware "1.2", VersionGit "abc" and BuildTime "t", the result is "1.2 -
                // abc(t"; empty parts are skipped, so firmware alone gives "1.2".
                var result = _firmwareVersion;

                if (!string.IsNullOrEmpty(this.VersionGit))
                    result += " - " + this.VersionGit;

                if (!string.IsNullOrEmpty(_buildTime))
                    result += "(" + _buildTime;
                return result;
            }
        }

        #endregion
    }

    #endregion
}
