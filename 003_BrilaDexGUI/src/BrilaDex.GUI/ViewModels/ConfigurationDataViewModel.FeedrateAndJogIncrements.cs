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
	    		Double val = _pmControlsService.GetValue((CompositeID)CompositeIDs.GCodeFromEditor);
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
				_pmControlsService.SetValue((CompositeID)CompositeIDs.GCodeFromEditor, Double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out feedrate) ? feedrate : 0d);
				RaisePropertyChanged(null);
			}
        }
		/// <summary>
		/// Gets or sets the feedrate initial.
		/// </summary>
		/// <value>The feedrate initial.</value>
		public Double FeedrateInit{
			get{
				return _pmControlsService.GetValue((CompositeID)CompositeIDs.GCodeFromEditor);
			}
			set{
				_pmControlsService.SetValue((CompositeID)CompositeIDs.GCodeFromEditor, value);
				RaisePropertyChanged(null);
			}
		}
		/// <summary>
		/// Gets or sets the state of the com connection.
		/// </summary>
		/// <value>The state of the com connection.</value>
		public DeviceConnectionState DeviceConnState{
			get{
				return _deviceConnectionState;
			}
			private set{
				if (_deviceConnectionState != value)
				{
					String.Format(ResolveString(26076), _deviceConnectionState.ToString(), value.ToString()).Log(PMExceptionHandler.Level.Info, "");
					_deviceConnectionState = value;
					_visualState.IsDetectingDevice = (value != DeviceConnectionState.Connected && value != DeviceConnectionState.CloseSettings);
					RaisePropertyChanged(ResolveString(26154));
					DeviceConnectionStateChanged.Raise(this, new EventArgs<DeviceConnectionState>(_deviceConnectionState));
				}
			}
		}
		/// <summary>
		/// Gets or sets the state of the expanded shortcuts group
		/// </summary>
		/// <value>The state of the expanded shortcuts group</value>
		public ShortcutGroup ExpandedShortcutGroups{
			get{
				return _expandedShortcutGroups;
			}
			set{}
		}
		/// <summary>
		/// Gets the state of the BTN clear G code cache enabled.
		/// </summary>
		/// <value>The state of the BTN clear G code cache enabled.</value>
		public Boolean BtnClearGCodeCacheEnabled{
			get{
				return _pmControlsService.IsEnabled((CompositeID)CompositeIDs.ClearGCodeCache);
			}
		}
		/// <summary>
		/// Gets the state of the BTN clear G code cache state.
		/// </summary>
		/// <value>The state of the BTN clear G code cache state.</value>
		public Boolean BtnClearGCodeCacheState{
			get{
				return _pmControlsService.IsActive((CompositeID)CompositeIDs.ClearGCodeCache);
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
				return _pmControlsService.IsEnabled((CompositeID)CompositeIDs.FactoryReset);
			}
		}
		/// <summary>
		/// Gets the state of the BTN factory reset state.
		/// </summary>
		/// <value>The state of the BTN factory reset state.</value>
		public Boolean BtnDeviceFactoryResetState{
			get{
				return _pmControlsService.IsActive((CompositeID)CompositeIDs.FactoryReset);
			}
			set{}
		}
		#endregion
		#region Initialization
		/// <summary>
		/// Resolves the services and wires up the event handlers.
		/// </summary>
		private void InitializeServices() {
			_xmlConfig = SimpleIoc.Default.GetInstance<XmlConfig>();
			_pmControlsService = SimpleIoc.Default.GetInstance<PmControls>();
			_languageManager = SimpleIoc.Default.GetInstance<LocalizationManager>();
			_keyboardService = SimpleIoc.Default.GetInstance<KeyboardManager>();
			_visualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
			_sharedState = SimpleIoc.Default.GetInstance<SharedVisualState>();
			_localizationDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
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
			propertiesByControl = new Dictionary<CompositeID, String[]>{ {(CompositeID)CompositeIDs.UserConnectionState,new String[]{ResolveString(26154)}}, {(CompositeID)CompositeIDs.JogIncrementsSaved,new String[]{ResolveString(26238)}}, {(CompositeID)CompositeIDs.GlobalSoftLimit,new String[]{ResolveString(25778)}}, {(CompositeID)CompositeIDs.ClearGCodeCache,new String[]{ResolveString(26262), ResolveString(26188)}}, {(CompositeID)CompositeIDs.FactoryReset,new String[]{ResolveString(26316), ResolveString(26376)}}};
		}
		/// <summary>
		/// Moves the jog increment up.
		/// </summary>
		private void MoveJogIncrementUp() {
			if (_curJogStep == null)
			{
				return;
			}
			int insertPos = _jogSteps.IndexOf(_curJogStep);
			int myInsertPos = insertPos > 0 ? insertPos - 1 : insertPos;
			if (HelperMethods.Swap(_jogSteps, insertPos, myInsertPos))
			{
				SelectedJogIncrementValue = _jogSteps[myInsertPos];
				_jogSteps.SwapEvent = true;
			}
		}
		/// <summary>
		/// Moves the jog increment down.
		/// </summary>
		private void MoveJogIncrementDown() {
			if (_curJogStep == null)
			{
				return;
			}
			int insertPos = _jogSteps.IndexOf(_curJogStep);
			int myInsertPos = insertPos < _jogSteps.Count - 1 ? insertPos + 1 : insertPos;
			if (HelperMethods.Swap(_jogSteps, insertPos, myInsertPos))
			{
				SelectedJogIncrementValue = _jogSteps[myInsertPos];
				_jogSteps.SwapEvent = true;
			}
		}
		/// <summary>
		/// Adds the jog increment.
		/// </summary>
		private void AddJogIncrement() {
			int insertPos = -1;
			int max = 0;
			if (_jogSteps.Count > 0)
			{
				max = _jogSteps.Max(jincr=> jincr.Id) + 1;
				if (_curJogStep != null)
				{
					insertPos = _jogSteps.IndexOf(_curJogStep) + 1;
				}
			}
			if (insertPos < 0)
			{
				insertPos = _jogSteps.Count;
			}
			Double value;
			if (insertPos == 0 && _jogSteps.IsEmpty())
			{
				value = PMConstants.DoubleDefaultValue;
			}
			else
			{
				value = _jogSteps[insertPos - 1].Value * 10;
			}
			_jogSteps.Insert(insertPos, (insertPos > 0)? new JogStep(max, ((value > 0)? value : PMConstants.DefaultJogIncrementsForCycleMode.First().Value)): new JogStep(max, PMConstants.DefaultJogIncrementsForCycleMode.First().Value));
			SelectedJogIncrementValue = _jogSteps[insertPos];
			_jogSteps.SwapEvent = true;
		}
		/// <summary>
		/// Removes the jog increment.
		/// </summary>
		private void RemoveJogIncrement() {
			if (_curJogStep == null)
			{
				return;
			}
			int pos = _jogSteps.IndexOf(_curJogStep);
			if (pos <= -1)
			{
				return;
			}
			_jogSteps.Remove(_curJogStep);
			if (_jogSteps.Count > 0)
			{
				SelectedJogIncrementValue = pos > 0? _jogSteps[pos - 1]: _jogSteps[pos];
			}
			else
			{
				SelectedJogIncrementValue = null;
			}
			_jogSteps.SwapEvent = true;
		}
		#endregion
	}
}
