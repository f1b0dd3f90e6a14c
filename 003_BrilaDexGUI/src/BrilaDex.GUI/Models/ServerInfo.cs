/*
 * Holds one server's address, port, name, version, client count and availability for data binding,
 * raising PropertyChanged through one helper when a setter stores a value. DisplayName and
 * DisplayVersion have no setters, so the setters of their source values raise events for them too.
 * Hashing and equality rest only on IpAddress and Port.
 */
using System;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
	public partial class ServerInfo : INotifyPropertyChanged, IEquatable<ServerInfo>
	{
		private string _ipAddress;

		private string _name;

		private string _version;

		private int _clientsConnected;

		private int _port;

		private bool _pinged;

		private string _dnsName;

		public string DnsName
		{
			get
			{
				return _dnsName;
			}
			set
			{
				bool flag = _dnsName != value;
				if (flag)
				{
					_dnsName = value;
					NotifyPropertyChanged("Name");
					NotifyPropertyChanged("DisplayName");
				}
			}
		}

		public bool IsAvailable
		{
			get
			{
				return _pinged;
			}
			set
			{
				bool pinged = _pinged;
				bool flag = pinged != value;
				if (flag)
				{
					_pinged = value;
					NotifyPropertyChanged("IsAvailable");
				}
			}
		}

		public int Port
		{
			get
			{
				return _port;
			}
			set
			{
				bool flag = _port == value;
				if (!flag)
				{
					_port = value;
					NotifyPropertyChanged("Port");
					NotifyPropertyChanged("DisplayName");
				}
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				bool flag = _name != value;
				if (flag)
				{
					_name = value;
					NotifyPropertyChanged("Name");
					NotifyPropertyChanged("DisplayName");
				}
			}
		}

		public int ClientsConnected
		{
			get
			{
				return _clientsConnected;
			}
			set
			{
				// There is no equality check here, so every assignment raises the event, even with
				// the same count.
				_clientsConnected = value;
				NotifyPropertyChanged("ClientsConnected");
			}
		}

		public string Version
		{
			get
			{
				return _version;
			}
			set
			{
				_version = value;
				NotifyPropertyChanged("Version");
				NotifyPropertyChanged("DisplayVersion");
			}
		}

		public string DisplayVersion
		{
			get
			{
				// Cuts at the first hyphen, e.g. "1.4.2-beta" gives "1.4.2"; with no hyphen, or
				// one at index 0, the whole string is kept.
				bool flag = Version.IndexOf('-') > 0;
				string result;
				if (flag)
				{
					result = Version.Substring(0, Version.IndexOf('-'));
				}
				else
				{
					result = Version;
				}
				return result;
			}
		}

		public string DisplayName
		{
			get
			{
				return string.Format(Name + " - " + IpAddress, new object[0]) + ":" + Port;
			}
		}

		public string IpAddress
		{
			get
			{
				return _ipAddress;
			}
			set
			{
				_ipAddress = value;
				NotifyPropertyChanged("IpAddress");
				NotifyPropertyChanged("DisplayName");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public ServerInfo()
		{
			_ipAddress = string.Empty;
			_dnsName = string.Empty;
			_name = string.Empty;
			_version = string.Empty;
			// A new entry counts as available until IsAvailable is set to false.
			_pinged = true;
		}


		private void NotifyPropertyChanged(string info)
		{
			// The event field is null when nothing has subscribed, so raising it is skipped.
			bool flag = this.PropertyChanged != null;
			if (flag)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		public override int GetHashCode()
		{
			// Starts from a fixed seed, then folds in the IpAddress hash and then the Port hash by
			// xor and multiply.
			return (unchecked(-2128831035 * 16777619) ^ IpAddress.GetHashCode()) * 16777619 ^ Port.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ServerInfo);
		}

		public bool Equals(ServerInfo obj)
		{
			bool flag = obj == null;
			// Compares only these hash codes, so entries with the same IpAddress and Port are
			// equal whatever their other fields hold.
			return !flag && obj.GetHashCode().Equals(GetHashCode());
		}
	}
}
