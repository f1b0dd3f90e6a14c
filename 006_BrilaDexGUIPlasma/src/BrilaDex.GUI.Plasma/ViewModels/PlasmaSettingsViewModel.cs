/*
 * Backs the plasma THC device settings: it keeps a device list of three built-in entries plus
 * devices parsed from the controls manager, tracks the selected device and the device connection
 * state, and turns user actions into ControlActionDone events. Control updates arrive in
 * OnControlsUpdated. It folds the updated IDs into flags and then starts list or selection
 * refreshes as tasks that share one static lock, with list changes and view refreshes sent to the
 * dispatcher. Typed IP values stay in IpAddress, IpMask and IpGate until ApplyDeviceSettings
 * copies them onto the selected device. State changes are announced under the single property name
 * "ThcNetworkSettingsChanged".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Plasma.Enumerations;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.XmlConfiguration;


namespace BrilaDex.GUI.Plasma.ViewModels
{
	public class PlasmaSettingsViewModel: ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
	{
		/// <summary>
		/// The first three entries of m_DevicesInfo are the built-in ones added by
		/// InitializeThcDevices (no-THC, Planasma2, AhcRemote). List reconciliation starts at this
		/// index, so those entries are never removed.
		/// </summary>
		private const int BuiltInDevicesCount = 3;

		/// <summary>
		/// Static, so every instance passes the same lock to each UtilityMethods.StartNewTask call
		/// made here.
		/// </summary>
		private static readonly object m_Lock = new object();

		/// <summary>
		/// Maps a control ID to the property names raised for it, used only when
		/// ProcessUpdatedThcItem matched none of its earlier IDs.
		/// </summary>
		private Dictionary<CompositeID, string[]> m_PropertiesToRaise;
		private PmControls m_ControlsManager;
		private ClientVisualState m_ClientVisualState;
		private PlasmaClientVisualState m_PlasmaClientVisualState;
		private XmlConfig m_XmlConfig;
		private ResourceDictionary m_Resources;
		private DeviceInfo m_SelectedDevice;
		private List<DeviceInfo> m_DevicesInfo;
		/// <summary>
		/// Collects the kinds of IDs seen in one OnControlsUpdated batch; it is reset to None at
		/// the start of each batch.
		/// </summary>
		private UpdatedFlag m_UpdatedFlag;
		private DeviceConnectionState m_DeviceConnState;
		private string m_IpAddress = PMConstants.DefaultIPAddress;
		private string m_IpMask = PMConstants.DefaultIPAddress;
		private string m_IpGate = PMConstants.DefaultIPAddress;
		private ICollectionView m_ThcDevicesView;
		private ICommand m_SetThcDeviceIp;
		private ICommand m_ApplyDeviceSettings;
		private ICommand m_CancelDeviceSettings;

		public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

		public event EventHandler<EventArgs<DeviceConnectionState>> DeviceConnectionStateChanged;

		/// <summary>
		/// Raises SettingsUpdated event of Main view model.
		/// </summary>
		protected void OnSettingsUpdated(bool dataUpdated, bool languageUpdated, bool distUnitsUpdated)
		{
			// If the current module is not a Main, no settings event is raised.
			var mainModel = SimpleIoc.Default.GetInstance<ModuleManager>().GetModule() as Main;

			if (mainModel != null)
			{
				var eventArgs = new SettingsUpdatedEventArgs(dataUpdated, languageUpdated, distUnitsUpdated);

				mainModel.RaiseModuleSettingsUpdated(eventArgs);
			}
		}

		public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }
		public EventHandler SettingsApplyingEventHandler { get; private set; }

		/// <summary>
		/// Example: a batch of {PlasmaTHCAllDevicesID, PlasmaTHCSelectedDeviceID} gives flags 2|4 =
		/// 6. Bit 1 is clear, so there is no server update. Bit 2 starts UI_UpdateDevicesInfo and
		/// clears bit 4, because that task also refreshes the current device. The method then
		/// returns before a second task starts. A SrvConfigID update resets the flags to None after
		/// UpdateServerConfig, so the later branches are skipped.
		/// </summary>
		private void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> eventArgs)
		{
			m_UpdatedFlag = UpdatedFlag.None;
			foreach (var item in eventArgs.Data)
			{
				ProcessUpdatedThcItem(item);
			}

			if (m_UpdatedFlag.HasFlag(UpdatedFlag.THCDeviceDescriptor))
			{
				UpdateServerConfig();
				m_UpdatedFlag = UpdatedFlag.None;
			}

			if (m_UpdatedFlag.HasFlag(UpdatedFlag.THCDeviceInfo))
			{
				UtilityMethods.StartNewTask(UI_UpdateDevicesInfo, m_Lock);
				if (m_UpdatedFlag.HasFlag(UpdatedFlag.CurrentDeviceDescriptor))
				{
					m_UpdatedFlag &= ~UpdatedFlag.CurrentDeviceDescriptor;
				}
			}

			if (!m_UpdatedFlag.HasFlag(UpdatedFlag.CurrentDeviceDescriptor)) 
				return;

			UtilityMethods.StartNewTask(UI_UpdateCurrentThcDevice, m_Lock);
			m_UpdatedFlag = UpdatedFlag.None;
		}

		/// <summary>
		/// Writes straight to the selected device; a null device or an unchanged name causes no
		/// write and no notification.
		/// </summary>
		public string DeviceUserDefinedName
		{
			get { return SelectedDevice != null ? SelectedDevice.UserDefinedName : String.Empty; }
			set
			{
				if (SelectedDevice == null || String.Equals(SelectedDevice.UserDefinedName, value)) 
					return;
				SelectedDevice.UserDefinedName = value;
				RaisePropertyChanged("ThcNetworkSettingsChanged");
			}
		}

		/// <summary>
		/// False when no device is selected or its descriptor is null. Otherwise true only if the
		/// trimmed descriptor is none of the five pseudo-device descriptors.
		/// </summary>
		public bool IsRealThcDeviceSelected
		{
			get
			{
				var thcDescriptor = SelectedDevice?.OriginalDescriptor?.Trim();

				return thcDescriptor != null
					&& !(thcDescriptor.Equals(PMConstants.NoThcDescriptor)
						|| thcDescriptor.Equals(PMConstants.Planasma2Descriptor)
						|| thcDescriptor.Equals(PMConstants.ModBusDescriptor)
						|| thcDescriptor.Equals(PMConstants.AhcRemoteDescriptor)
						|| thcDescriptor.Equals(PMConstants.SimulatorDescriptor));
			}
		}

		/// <summary>
		/// The IP properties raise no change notification. They are staging values, copied to
		/// SelectedDevice only by ApplyDeviceSettings.
		/// </summary>
		public string IpAddress
		{
			get { return m_IpAddress; }
			set { m_IpAddress = value; }
		}

		public string IpMask
		{
			get { return m_IpMask; }
			set { m_IpMask = value; }
		}

		public string IpGate
		{
			get { return m_IpGate; }
			set { m_IpGate = value; }
		}

		/// <summary>
		/// Compared with Equals, so assigning an instance equal to the current one neither replaces
		/// it nor notifies.
		/// </summary>
		public DeviceInfo SelectedDevice
		{
			get { return m_SelectedDevice; }
			private set
			{
				if (!Equals(m_SelectedDevice, value))
				{
					m_SelectedDevice = value;
					RaisePropertyChanged("ThcNetworkSettingsChanged");
				}
			}
		}

		public ICollectionView ThcDevicesView
		{
			get { return m_ThcDevicesView; }
			private set { m_ThcDevicesView = value; }
		}

		/// <summary>
		/// Each real transition is logged and stored. IsThcDeviceNetworkSettingsOpened becomes true
		/// only for Disconnected. The notification and the DeviceConnectionStateChanged event
		/// happen only while settings are open; the new state is stored either way.
		/// </summary>
		public DeviceConnectionState DeviceConnState
		{
			get { return m_DeviceConnState; }
			private set
			{
				if (m_DeviceConnState == value)
					return;

				PMExceptionHandler.LogMessage(String.Format("Device state was changed: {0} -> {1}", m_DeviceConnState, value),
					PMExceptionHandler.Level.Info, "");
				m_DeviceConnState = value;
				m_ClientVisualState.IsThcDeviceNetworkSettingsOpened = m_DeviceConnState == DeviceConnectionState.Disconnected;

				if (!m_ClientVisualState.SettingsAreOpen)
					return;

				RaisePropertyChanged("ThcNetworkSettingsChanged");
				DeviceConnectionStateChanged.Raise(this,
					new EventArgs<DeviceConnectionState>(m_DeviceConnState));
			}
		} 

		/// <summary>
		/// Each command is created on first access and reused after that.
		/// </summary>
		public ICommand SetThcDeviceIpCommand
		{
			get {
				return m_SetThcDeviceIp ?? (m_SetThcDeviceIp = new RelayCommand<bool>(SetThcDeviceIp));
			}
		}

		public ICommand ApplyDeviceSettingsCommand
		{
			get
			{
				return m_ApplyDeviceSettings ?? (m_ApplyDeviceSettings = new RelayCommand<bool>(ApplyDeviceSettings));
			}
		}

		public ICommand CancelDeviceSettingsCommand
		{
			get
			{
				return m_CancelDeviceSettings ??
					(m_CancelDeviceSettings = new RelayCommand(CancelDeviceSettings));
			}
		}

		public PlasmaSettingsViewModel()
		{
			// At design time no services are fetched, so every field stays null and the
			// constructor returns early.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}

			AcquireViewModels();
		}

		/// <summary>
		/// Order matters: m_XmlConfig and m_Resources must be set before InitializeThcDevices,
		/// which uses both.
		/// </summary>
		private void AcquireViewModels()
		{
			m_ControlsManager = SimpleIoc.Default.GetInstance<PmControls>();
			m_ClientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
			m_PlasmaClientVisualState = SimpleIoc.Default.GetInstance<PlasmaClientVisualState>();
			m_XmlConfig = SimpleIoc.Default.GetInstance<XmlConfig>();
			m_Resources = SimpleIoc.Default.GetInstance<LanguageManager>().GetCurrentDictionary();

			InitializeThcDevices();
			InitializePropertiesToRaise();

			ControlsUpdatedEventHandler += OnControlsUpdated;
			SettingsApplyingEventHandler += OnSettingsApplying;
		}

		private void InitializePropertiesToRaise()
		{
			m_PropertiesToRaise = new Dictionary<CompositeID, string[]>
			{
				{ PMID.DevTHCConnStateID, new[] { "ThcNetworkSettingsChanged" } }
			};
		}

		private void InitializeThcDevices()
		{
			// The no-THC entry is built directly and takes its display name from the current
			// language dictionary.
			var noThcDevice = new DeviceInfo(PMConstants.NoThcDescriptor);
			noThcDevice.ModelName = m_Resources["MTNoThcDevice"] as string;

			m_DevicesInfo = new List<DeviceInfo>
			{
				noThcDevice,
				m_XmlConfig.DeviceFactory.CreateParser(PMConstants.Planasma2Descriptor).ParseDeviceInfo(PMConstants.Planasma2Descriptor),
				m_XmlConfig.DeviceFactory.CreateParser(PMConstants.AhcRemoteDescriptor).ParseDeviceInfo(PMConstants.AhcRemoteDescriptor)
			};

			ThcDevicesView = CollectionViewSource.GetDefaultView(m_DevicesInfo);
			// Removing the handler before adding it keeps it from being attached twice.
			ThcDevicesView.CurrentChanged -= ThcDevicesView_CurrentChanged;
			ThcDevicesView.CurrentChanged += ThcDevicesView_CurrentChanged;
		}

		private void OnSettingsApplying(object sender, System.EventArgs e)
		{
			m_PlasmaClientVisualState.OnSetTHCModeChanged();
		}

		/// <summary>
		/// The IDs are checked in order and the first match returns. The connection-state ID is
		/// applied at once, the next three only set flags, and any other ID falls through to
		/// m_PropertiesToRaise.
		/// </summary>
		private void ProcessUpdatedThcItem(CompositeID item)
		{
			if (item.Equals(PMID.DevTHCConnStateID))
			{
				// Assigning through DeviceConnState runs its logging, visual-state and event
				// logic.
				DeviceConnState = (DeviceConnectionState) (int)m_ControlsManager.GetValue(PMID.DevTHCConnStateID);

				return;
			}

			if (item.Equals(PMID.PlasmaTHCAllDevicesID))
			{
				m_UpdatedFlag |= UpdatedFlag.THCDeviceInfo;

				return;
			}

			if (item.Equals(PMID.SrvConfigID))
			{
				m_UpdatedFlag |= UpdatedFlag.THCDeviceDescriptor;

				return;
			}

			if (item.Equals(PMID.PlasmaTHCSelectedDeviceID))
			{
				m_UpdatedFlag |= UpdatedFlag.CurrentDeviceDescriptor;

				return;
			}

			if (!m_PropertiesToRaise.ContainsKey(item))
				return;

			foreach (var propertyName in m_PropertiesToRaise[item])
			{
				RaisePropertyChanged(propertyName);
			}
		}

		private void UpdateServerConfig()
		{
			UtilityMethods.StartNewTask(UI_UpdateServerConfig, m_Lock);
		}

		/// <summary>
		/// Does nothing while the controls manager is not Available. Otherwise it refreshes the
		/// list, then the selection, then tells Main that data changed.
		/// </summary>
		private void UI_UpdateServerConfig()
		{
			if (!m_ControlsManager.Available)
				return;

			UI_UpdateCurrentThcDeviceList();
			UI_UpdateCurrentThcDevice();
			OnSettingsUpdated(true, false, false);
		}

		/// <summary>
		/// Example: "A; B;;" splits to ["A", "B"], and the parser chosen for the first entry parses
		/// them all. An empty string gives an empty list, so every non-built-in entry is marked for
		/// removal.
		/// </summary>
		private void UI_UpdateCurrentThcDeviceList()
		{
			m_ClientVisualState.IsUpdatingConfig = true;

			var content = m_ControlsManager.GetStringValue(PMID.PlasmaTHCAllDevicesID).Split(new[] { ';' },
				StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToList();

			IEnumerable<DeviceInfo> tempList;

			if (content.Any())
			{
				tempList = m_XmlConfig.DeviceFactory.CreateParser(content.First()).ParseAllDevices(content);
			}
			else
			{
				IEnumerable<DeviceInfo> newDevicesList = new List<DeviceInfo>();
				tempList = newDevicesList;
			}

			if (m_DevicesInfo != null)
			{
				var itemsToDelete = new List<DeviceInfo>();

				// Removals are worked out here, but the list is changed only inside the dispatcher
				// callback, because m_DevicesInfo backs the collection view. Contains relies on
				// DeviceInfo equality.
				for (var i = BuiltInDevicesCount; i < m_DevicesInfo.Count; i++)
				{
					if (!tempList.Contains(m_DevicesInfo[i]))
					{
						itemsToDelete.Add(m_DevicesInfo[i]);
					}
				}

				UtilityMethods.RunInDispatcherThread(() =>
				{
					if (itemsToDelete.Count > 0)
					{
						foreach (var item in itemsToDelete)
						{
							if (m_DevicesInfo.Contains(item))
							{
								m_DevicesInfo.Remove(item);
							}
						}
					}

					// Parsed devices equal to an entry already present, including a built-in one,
					// are not added again.
					foreach (var device in tempList)
					{
						if (!m_DevicesInfo.Contains(device))
						{
							m_DevicesInfo.Add(device);
						}
					}
				}, null);
			}

			if (ThcDevicesView != null)
			{
				// While the handler is detached, repositioning the view does not reach
				// ThcDevicesView_CurrentChanged, which would otherwise send a
				// PlasmaTHCSelectedDeviceID action.
				ThcDevicesView.CurrentChanged -= ThcDevicesView_CurrentChanged;
				UtilityMethods.RunInDispatcherThread(RefreshDevicesView, null);
				ThcDevicesView.CurrentChanged += ThcDevicesView_CurrentChanged;
			}

			m_ClientVisualState.IsUpdatingConfig = false;
		}

		private void UI_UpdateDevicesInfo()
		{
			UI_UpdateCurrentThcDeviceList();
			UI_UpdateCurrentThcDevice();
		}

		/// <summary>
		/// Picks the selected entry from the controls manager's descriptor. An empty or no-THC
		/// descriptor selects the no-THC entry with Default mode. Planasma2 or ModBus sets Analog,
		/// and AhcRemote or Simulator sets Digital. Any other descriptor gets Default mode and the
		/// entry whose OriginalDescriptor matches, or null if none does.
		/// </summary>
		private void UI_UpdateCurrentThcDevice()
		{
			m_ClientVisualState.IsUpdatingConfig = true;

			var thcDescriptor = m_ControlsManager.GetStringValue(PMID.PlasmaTHCSelectedDeviceID).Trim();

			if (String.IsNullOrEmpty(thcDescriptor) || thcDescriptor.Equals(PMConstants.NoThcDescriptor))
			{
				SelectedDevice = m_DevicesInfo.First(d => d.OriginalDescriptor.Equals(PMConstants.NoThcDescriptor));
				m_PlasmaClientVisualState.CurrentTHCMode = THCMode.Default;
			}
			else if (thcDescriptor.Equals(PMConstants.Planasma2Descriptor)
				|| thcDescriptor.Equals(PMConstants.ModBusDescriptor)
				|| thcDescriptor.Equals(PMConstants.AhcRemoteDescriptor)
				|| thcDescriptor.Equals(PMConstants.SimulatorDescriptor))
			{
				m_PlasmaClientVisualState.CurrentTHCMode = thcDescriptor.Equals(PMConstants.Planasma2Descriptor) ||
					thcDescriptor.Equals(PMConstants.ModBusDescriptor)
					? THCMode.Analog
					: THCMode.Digital;

				// Replaces the equal entry with the controls manager's CurrentThcDevice instance,
				// so the list holds that object rather than the earlier one.
				if (m_DevicesInfo.Contains(m_ControlsManager.CurrentThcDevice))
				{
					var index = m_DevicesInfo.IndexOf(m_ControlsManager.CurrentThcDevice);
					m_DevicesInfo[index] = m_ControlsManager.CurrentThcDevice;
					SelectedDevice = m_DevicesInfo[index];
				}
				else
				{
					// FindIndex gives -1 when no model name matches. Requiring index > 0 also
					// skips position 0, the no-THC entry, which then becomes the selection.
					var index = m_DevicesInfo.FindIndex(ThcComparer);

					if (index > 0)
					{
						m_DevicesInfo[index] = m_ControlsManager.CurrentThcDevice;
						SelectedDevice = m_DevicesInfo[index];
					}
					else
					{
						SelectedDevice = m_DevicesInfo.First(d => d.OriginalDescriptor.Equals(PMConstants.NoThcDescriptor));
					}
				}
			}
			else
			{
				m_PlasmaClientVisualState.CurrentTHCMode = THCMode.Default;
				SelectedDevice = m_DevicesInfo.FirstOrDefault(d => d.OriginalDescriptor.Equals(thcDescriptor));
			}

			if (ThcDevicesView != null)
			{
				ThcDevicesView.CurrentChanged -= ThcDevicesView_CurrentChanged;
				UtilityMethods.RunInDispatcherThread(UpdateDevicesView, null);
				ThcDevicesView.CurrentChanged += ThcDevicesView_CurrentChanged;
			}

			RaisePropertyChanged("ThcNetworkSettingsChanged");
			m_ClientVisualState.IsUpdatingConfig = false;
		}

		/// <summary>
		/// Same as RefreshDevicesView, but also raises the settings notification.
		/// </summary>
		private void UpdateDevicesView()
		{
			ThcDevicesView.Refresh();
			ThcDevicesView.MoveCurrentTo(m_SelectedDevice);
			RaisePropertyChanged("ThcNetworkSettingsChanged");
		}

		private void RefreshDevicesView()
		{
			ThcDevicesView.Refresh();
			ThcDevicesView.MoveCurrentTo(m_SelectedDevice);
		}

		/// <summary>
		/// Example: a server address ending .10 gives a device address ending .11, and one ending
		/// .254 gives .253. Convert.ToByte throws for a non-numeric or out-of-range octet, and
		/// fewer than four segments throws on index 3. The mask falls back to the server mask when
		/// the device mask is empty. Setting Disconnected opens the network settings panel.
		/// </summary>
		private void SetThcDeviceIp(bool certainIp)
		{
			if (certainIp)
			{
				IpAddress = SelectedDevice.IpAddress;
			}
			else
			{
				var serverIpSegments = SelectedDevice.ServerIpAddress.Split('.');
				var lastSegment = Convert.ToByte(serverIpSegments[3]);

				if (lastSegment >= 254)
				{
					lastSegment--;
				}
				else
				{
					lastSegment++;
				}

				IpAddress = String.Format(PMConstants.RemoteIpTempAddress, serverIpSegments[0], serverIpSegments[1],
					serverIpSegments[2], lastSegment);
			}

			IpMask = SelectedDevice.IpMask.Equals(String.Empty)
				? SelectedDevice.ServerIpMask
				: SelectedDevice.IpMask;
			IpGate = SelectedDevice.IpGate;

			DeviceConnState = DeviceConnectionState.Disconnected;
		}

		/// <summary>
		/// Copies the staged values onto the selected device, then sets Connecting. With
		/// saveSettings true the action carries those device values; with false it sends
		/// DefaultIPAddress for address, mask and gateway.
		/// </summary>
		private void ApplyDeviceSettings(bool saveSettings)
		{
			if (SelectedDevice != null)
			{
				SelectedDevice.IpAddress = IpAddress;
				SelectedDevice.IpMask = IpMask;
				SelectedDevice.IpGate = IpGate;
			}

			SimpleIoc.Default.GetInstance<SettingsViewModel>().DefaultFocusedControl.Focus();
			DeviceConnState = DeviceConnectionState.Connecting;

			if (saveSettings)
			{
				ControlActionDone.Raise(this,
					new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaDevTHCNetworkSettingsID, 0.0d,
						BuildNetworkSettings(SelectedDevice.IpAddress, SelectedDevice.IpMask, SelectedDevice.IpGate))));
			}
			else
			{
				ControlActionDone.Raise(this,
					new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaDevTHCNetworkSettingsID, 0.0d,
						BuildNetworkSettings(PMConstants.DefaultIPAddress, PMConstants.DefaultIPAddress, PMConstants.DefaultIPAddress))));
			}
		}

		/// <summary>
		/// Cancelling while the no-THC entry is selected and Connecting clears the selection, and
		/// position -1 leaves the view with no current item. In every case the state ends as
		/// Connected.
		/// </summary>
		private void CancelDeviceSettings()
		{
			if (PMConstants.NoThcDescriptor.Equals(SelectedDevice?.OriginalDescriptor)
				&& DeviceConnState == DeviceConnectionState.Connecting)
			{
				SelectedDevice = null;
				ThcDevicesView.MoveCurrentToPosition(-1);
			}

			SimpleIoc.Default.GetInstance<SettingsViewModel>().DefaultFocusedControl.Focus();
			DeviceConnState = DeviceConnectionState.Connected;
		}

		/// <summary>
		/// Joins the three values with ThcIpSplitter, for example address + splitter + mask +
		/// splitter + gateway.
		/// </summary>
		private static string BuildNetworkSettings(string ipAddress, string ipMask, string ipGate)
		{
			return ipAddress + PMConstants.ThcIpSplitter + ipMask + PMConstants.ThcIpSplitter + ipGate;
		}

		/// <summary>
		/// Matches by ModelName alone, so it finds an entry of the same model even when the
		/// instances are not equal.
		/// </summary>
		private bool ThcComparer(DeviceInfo d)
		{
			return d.ModelName.Equals(m_ControlsManager.CurrentThcDevice.ModelName);
		}

		/// <summary>
		/// A different, non-null current item becomes SelectedDevice and is reported through a
		/// PlasmaTHCSelectedDeviceID action with its descriptor. The notification is raised even
		/// when nothing changed.
		/// </summary>
		private void ThcDevicesView_CurrentChanged(object sender, System.EventArgs e)
		{
			var device = (sender as ICollectionView)?.CurrentItem as DeviceInfo;

			if (device != null && !Equals(device, m_SelectedDevice))
			{
				SelectedDevice = device;

				ControlActionDone.Raise(this,
					new EventArgs<ControlAction>(
						new ControlAction(PMID.PlasmaTHCSelectedDeviceID, 0.0d, SelectedDevice.OriginalDescriptor)));
			}

			RaisePropertyChanged("ThcNetworkSettingsChanged");
		}

		/// <summary>
		/// The values are distinct bits, so one batch can combine them; for example, 2|4 = 6.
		/// </summary>
		[Flags]
		private enum UpdatedFlag
		{
			None = 0,
			THCDeviceDescriptor = 1,
			THCDeviceInfo = 2,
			CurrentDeviceDescriptor = 4
		}
	}
}
