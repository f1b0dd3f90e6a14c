#region Using Directives
#region Using: BrilaDex.GUI
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Interfaces;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.XmlConfiguration;
#endregion
#region Using: BrilaDex.GUI.Shared
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
#endregion
#region Using: System
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using System.Windows;
using System.Windows.Forms;
#endregion
#endregion
namespace BrilaDex.GUI.ViewModels {
	public partial class ConfigurationDataViewModel: GalaSoft.MvvmLight.ViewModelBase, IControlActionEventPublisher , IControlsUpdatedEventSubscriber {
        #region Properties
	    /// <summary>
        /// Set custom feedrate string for init.g file 
	    /// </summary>
        public String FeedrateInitString{
            get{
	    		Double val = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue((CompositeID)CompositeIDs.GCodeFromEditor);
				if (Math.Round(val) < 0)
				{
					return String.Empty;
				}
				return Math.Round(val, 0).ToString(CultureInfo.InvariantCulture);
            }
            set{
				if (String.IsNullOrEmpty(value))
				{
					if (GCodeInitStringParams.First(m=>m.Code == "G0").Parameters.ContainsKey(ResolveString(26070)))
					{
						GCodeInitStringParams.First(m=>m.Code == "G0").Parameters.Remove(ResolveString(26070));
					}
				}
				Double feedrate;
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue((CompositeID)CompositeIDs.GCodeFromEditor, Double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out feedrate) ? feedrate : 0d);
				RaisePropertyChanged(null);
			}
        }
		/// <summary>
		/// Gets or sets the feedrate initial.
		/// </summary>
		/// <value>The feedrate initial.</value>
		public Double FeedrateInit{
			get{
				return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue((CompositeID)CompositeIDs.GCodeFromEditor);
			}
			set{
				BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue((CompositeID)CompositeIDs.GCodeFromEditor, value);
				RaisePropertyChanged(null);
			}
		}
		/// <summary>
		/// Gets or sets the state of the com connection.
		/// </summary>
		/// <value>The state of the com connection.</value>
		public DeviceConnectionState DeviceConnState{
			get{
				return INAHKOPIBBGKFFFMIHEGEGHCMKODCMGMPBID;
			}
			private set{
				if (INAHKOPIBBGKFFFMIHEGEGHCMKODCMGMPBID != value)
				{
					String.Format(ResolveString(26076), INAHKOPIBBGKFFFMIHEGEGHCMKODCMGMPBID.ToString(), value.ToString()).Log(PMExceptionHandler.Level.Info, "");
					INAHKOPIBBGKFFFMIHEGEGHCMKODCMGMPBID = value;
					KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.IsDetectingDevice = (value != DeviceConnectionState.Connected && value != DeviceConnectionState.CloseSettings);
					RaisePropertyChanged(ResolveString(26154));
					KGANCPALGHDNLNJAKBFBELFMIDMOIIMGGAEO.Raise(this, new EventArgs<DeviceConnectionState>(INAHKOPIBBGKFFFMIHEGEGHCMKODCMGMPBID));
				}
			}
		}
		/// <summary>
		/// Gets or sets the state of the expanded shortcuts group
		/// </summary>
		/// <value>The state of the expanded shortcuts group</value>
		public ShortcutGroup ExpandedShortcutGroups{
			get{
				return NIIEENADECPFHONMHJFENDFFHBBMMDIICKNK;
			}
			set{}
		}
		/// <summary>
		/// Gets the state of the BTN clear G code cache enabled.
		/// </summary>
		/// <value>The state of the BTN clear G code cache enabled.</value>
		public Boolean BtnClearGCodeCacheEnabled{
			get{
				return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled((CompositeID)CompositeIDs.ClearGCodeCache);
			}
		}
		/// <summary>
		/// Gets the state of the BTN clear G code cache state.
		/// </summary>
		/// <value>The state of the BTN clear G code cache state.</value>
		public Boolean BtnClearGCodeCacheState{
			get{
				return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive((CompositeID)CompositeIDs.ClearGCodeCache);
			}
			set{
				RaisePropertyChanged(ResolveString(26188));
			}
		}
		/// <summary>
		/// Gets the state of the BTN factory reset enabled.
		/// </summary>
		/// <value>The state of the BTN factory reset enabled.</value>
		public Boolean BtnDeviceFactoryResetEnabled{
			get{
				return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled((CompositeID)CompositeIDs.FactoryReset);
			}
		}
		/// <summary>
		/// Gets the state of the BTN factory reset state.
		/// </summary>
		/// <value>The state of the BTN factory reset state.</value>
		public Boolean BtnDeviceFactoryResetState{
			get{
				return BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive((CompositeID)CompositeIDs.FactoryReset);
			}
			set{}
		}
		#endregion
		#region Initialization
		/// <summary>
		/// Resolves the services and wires up the event handlers.
		/// </summary>
		private void InitializeServices() {
			GEEEMPNNGICPAJHLGGKLIHLJCFHGCEAGNOIN = SimpleIoc.Default.GetInstance<XmlConfig>();
			BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN = SimpleIoc.Default.GetInstance<PmControls>();
			OJKLIGNADBACMDEAEDNOPBKGMMFHBJDGGLIP = SimpleIoc.Default.GetInstance<LocalizationManager>();
			DFACKDLLHGHFHBONLOHILNMHPKCJFJGEPAGB = SimpleIoc.Default.GetInstance<KeyboardManager>();
			KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG = SimpleIoc.Default.GetInstance<ClientVisualState>();
			NGFFPJBLMMCGJMFGAEACFIEJPFPNLAKJEAKG = SimpleIoc.Default.GetInstance<SharedVisualState>();
			NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
			InitializePropertyDictionary();
			ServerConnectedEventHandler = new EventHandler<EventArgs<Boolean>>(OnServerConnected);
			MainCore.Instance.ServerConnected += ServerConnectedEventHandler;
			ControlsUpdatedEventHandler = new EventHandler<EventArgs<HashSet<CompositeID>>>(OnControlsUpdated);
			UtilityMethods.StartTasksInQueue(new Action[] { InitializeSettings, InitializeJogIncrements }, null);
		}
		#endregion
		#region Methods
		/// <summary>
		/// Initializes the property names raised for each control.
		/// </summary>
		private void InitializePropertyDictionary() {
			OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL = new Dictionary<CompositeID, String[]>{ {(CompositeID)CompositeIDs.UserConnectionState,new String[]{ResolveString(26154)}}, {(CompositeID)CompositeIDs.JogIncrementsSaved,new String[]{ResolveString(26238)}}, {(CompositeID)CompositeIDs.GlobalSoftLimit,new String[]{ResolveString(25778)}}, {(CompositeID)CompositeIDs.ClearGCodeCache,new String[]{ResolveString(26262), ResolveString(26188)}}, {(CompositeID)CompositeIDs.FactoryReset,new String[]{ResolveString(26316), ResolveString(26376)}}};
		}
		/// <summary>
		/// Moves the jog increment up.
		/// </summary>
		private void MoveJogIncrementUp() {
			if (ENAEKGEFOJEBLMFEHOMFDLGONJAENGCCJJEC == null)
			{
				return;
			}
			int insertPos = IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.IndexOf(ENAEKGEFOJEBLMFEHOMFDLGONJAENGCCJJEC);
			int myInsertPos = insertPos > 0 ? insertPos - 1 : insertPos;
			if (HelperMethods.Swap(IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC, insertPos, myInsertPos))
			{
				SelectedJogIncrementValue = IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC[myInsertPos];
				IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.SwapEvent = true;
			}
		}
		/// <summary>
		/// Moves the jog increment down.
		/// </summary>
		private void MoveJogIncrementDown() {
			if (ENAEKGEFOJEBLMFEHOMFDLGONJAENGCCJJEC == null)
			{
				return;
			}
			int insertPos = IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.IndexOf(ENAEKGEFOJEBLMFEHOMFDLGONJAENGCCJJEC);
			int myInsertPos = insertPos < IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.Count - 1 ? insertPos + 1 : insertPos;
			if (HelperMethods.Swap(IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC, insertPos, myInsertPos))
			{
				SelectedJogIncrementValue = IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC[myInsertPos];
				IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.SwapEvent = true;
			}
		}
		/// <summary>
		/// Adds the jog increment.
		/// </summary>
		private void AddJogIncrement() {
			int insertPos = -1;
			int max = 0;
			if (IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.Count > 0)
			{
				max = IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.Max(jincr=> jincr.Id) + 1;
				if (ENAEKGEFOJEBLMFEHOMFDLGONJAENGCCJJEC != null)
				{
					insertPos = IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.IndexOf(ENAEKGEFOJEBLMFEHOMFDLGONJAENGCCJJEC) + 1;
				}
			}
			if (insertPos < 0)
			{
				insertPos = IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.Count;
			}
			Double value;
			if (insertPos == 0 && IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.IsEmpty())
			{
				value = PMConstants.DoubleDefaultValue;
			}
			else
			{
				value = IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC[insertPos - 1].Value * 10;
			}
			IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.Insert(insertPos, (insertPos > 0)? new JogStep(max, ((value > 0)? value : PMConstants.DefaultJogIncrementsForCycleMode.First().Value)): new JogStep(max, PMConstants.DefaultJogIncrementsForCycleMode.First().Value));
			SelectedJogIncrementValue = IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC[insertPos];
			IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.SwapEvent = true;
		}
		/// <summary>
		/// Removes the jog increment.
		/// </summary>
		private void RemoveJogIncrement() {
			if (ENAEKGEFOJEBLMFEHOMFDLGONJAENGCCJJEC == null)
			{
				return;
			}
			int pos = IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.IndexOf(ENAEKGEFOJEBLMFEHOMFDLGONJAENGCCJJEC);
			if (pos <= -1)
			{
				return;
			}
			IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.Remove(ENAEKGEFOJEBLMFEHOMFDLGONJAENGCCJJEC);
			if (IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.Count > 0)
			{
				SelectedJogIncrementValue = pos > 0? IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC[pos - 1]: IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC[pos];
			}
			else
			{
				SelectedJogIncrementValue = null;
			}
			IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC.SwapEvent = true;
		}
		#endregion
	}
}
