/* Листинг кода для модели представления для управления кнопками подачи, номинальной токовой скоростью,резки и скоростью резки скорости резания.  */

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;

using BrilaDex.GUI.Core;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.ViewModels;

using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;


// ReSharper disable once CheckNamespace
namespace BrilaDex.GUI.Plasma.ViewModels
{
   /// <summary>
   /// Shows the plasma working-process values and button states from the shared PmControls store to
   /// the view, and turns the user's edits and button presses into ControlAction events. Each value
   /// setter ignores a change smaller than SharedConstants.DoubleValueDifference. Otherwise it
   /// raises ControlActionDone and then PropertyChanged. Each button command checks its Enabled
   /// property, writes 1.0 into the store under its ID, notifies its State property and publishes
   /// the same ID and value. In the other direction, the handler exposed by
   /// ControlsUpdatedEventHandler takes a set of changed CompositeIDs and raises PropertyChanged
   /// for every property name that _map lists for those IDs. The constructor builds both maps
   /// before it hands the command map to KeyboardManager.
   /// </summary>
   public class WorkingProcessViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
   {
      //========================================================================= Private Members


      private readonly EventHandler<EventArgs<HashSet<CompositeID>>> _mControlsUpdatedEventHandler;
      /// <summary>
      /// Only LocalFakeMethod restarts and reads this stopwatch. No command method uses it.
      /// </summary>
      private readonly Stopwatch                           _swDelayBetweenClick;
      private readonly Stopwatch                           _swDelayVoltageAutoCaptureCommandExecute;


      //================================================= Application


      private readonly PmControls            _pmControls;

      /// <summary>
      /// Used only by CuttingFeedToManualDFeedCopyCommand, to switch jog units and to set JogRate
      /// on the manual control view model.
      /// </summary>
      private readonly ManualControlViewModel _manualControlViewModel;//Ссылка на модель представления для ручной кнопки управления на производственном процессе.

     
      //Словарь: составной идентификатор элемента управления и имена свойств для обновления.
      private readonly Dictionary<CompositeID, string[]> _map;
      /// <summary>
      /// Built by CreateIdCommandMap from the command properties. It holds nine button IDs; the
      /// copy command is not among them.
      /// </summary>
      private readonly Dictionary<CompositeID, ICommand> _commandMap;//Словарь составных идентификаторов и команд ICommand

      #region ==================================================== Commands


      /// <summary>
      /// Each command backing field stays null until its public property is first read. The getter
      /// then creates one RelayCommand and caches it here, so every later read returns the same
      /// instance.
      /// </summary>
      private ICommand _voltageDesiredMinusCommand;
      private ICommand _voltageDesiredPlusCommand;

      // For CuttingFeed Dfeed panel button controls (manual control panel).
      private ICommand _cuttingFeedMinusCommand;
      private ICommand _cuttingFeedPlusCommand;

      #region CuttingFeed To ManualDFeed copy command


      //Команда


      private ICommand _cuttingFeedToManualDFeedCopyCommand;


      #endregion //CuttingFeed To ManualDFeed copy command


      private ICommand _setTorchCommand;
      private ICommand _setArcOkUsedCommand;
      private ICommand _setRegulationUsedCommand;
      private ICommand _probeStartCommand;

      //Для Авто-данных по напряжению команды управления (manual контроля панель).
      private ICommand _voltageAutoCaptureCommand;
      #endregion ==================================================== Commands


      //======================================== Constructor


      
      
      //Конструктор

      public WorkingProcessViewModel()
      {
         // The existing note calls this a click delay, but the code only uses it to time the two
         // event-raising paths in LocalFakeMethod.
         _swDelayBetweenClick = new Stopwatch();//Задержка мертвой зоны между нажатиями кнопки
         _swDelayVoltageAutoCaptureCommandExecute = new Stopwatch();//Задержка выполнения команды автоматического захвата напряжения

         // Resolved from SimpleIoc.Default without a key, so this is the container's default
         // instance. Every getter in this class reads it and every button command writes to it.
         _pmControls = SimpleIoc.Default.GetInstance<PmControls>();

         _manualControlViewModel = SimpleIoc.Default.GetInstance<ManualControlViewModel>();

         // _map is still null at this point, so the guard in CreateIdMap falls through and a new
         // dictionary is built.
         _map = CreateIdMap();
         // CreateIdCommandMap reads each command property, which creates its RelayCommand. This
         // must happen before the next statement registers _commandMap with KeyboardManager,
         // otherwise there would be nothing to register.
         _commandMap = CreateIdCommandMap();

         // Button register commands.
         SimpleIoc.Default.GetInstance<KeyboardManager>().RegisterAllCommands(_commandMap);

         // Assigned after _map exists, because the handler enumerates _map on every update.
         _mControlsUpdatedEventHandler = OnControlsUpdatedEventHandler;
      }


      //======================================== Properties


      #region PmControls properties


      public double VoltageDesired//Номинальное напряжение.
      {
         //Получение значения общего свойства.
         get {return _pmControls.GetValue(PMID.PlasmaVoltageDesiredID);}
         // The setter does not write to _pmControls. It only publishes the requested value and
         // notifies the view, and the getter keeps returning whatever the store holds.
         set
         {
            // This compares against the store's current value. A binding that writes back the same
            // number, or one within the tolerance, returns here with no event and no notification.
            if (System.Math.Abs(VoltageDesired - value) < SharedConstants.DoubleValueDifference)
            {
               return;
            }

            var controlAction = new ControlAction(PMID.PlasmaVoltageDesiredID, value);

            // Subscribers receive the requested value together with PlasmaVoltageDesiredID. The
            // property change is raised afterwards.
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(controlAction));

            this.RaisePropertyChanged(() => VoltageDesired);
         }
      }


      public double VoltageCurrent//Текущее напряжение
      {
         get
         {
            return _pmControls.GetValue(PMID.PlasmaVoltageCurrentID);
         }
         // Follows the same skip-publish-notify sequence as VoltageDesired, using
         // PlasmaVoltageCurrentID.
         set
         {
            if (System.Math.Abs(VoltageCurrent - value) < SharedConstants.DoubleValueDifference)
            {
               return;
            }

            var controlAction = new ControlAction(PMID.PlasmaVoltageCurrentID, value);

            ControlActionDone.Raise(this, new EventArgs<ControlAction>(controlAction));

            this.RaisePropertyChanged(() => VoltageCurrent);
         }
      }


      /// <summary>
      /// Read-only. The view refreshes it only when an update set contains FRRRCurMinuteID, which
      /// _map links to this name.
      /// </summary>
      public double FeedRateCurrent//Номинальная токовая скорость подачи
      {
         get
         {
            return _pmControls.GetValue(PMID.FRRRCurMinuteID);//"Токовая скорость подачи "текущая минута"
         }
      }

      public double CuttingFeed//Режим резки/Скорость резания.
      {
         get
         {
            return _pmControls.GetValue(PMID.PlasmaCuttingFeedID);
         }
         // Follows the same pattern as the other setters, using PlasmaCuttingFeedID. The copy
         // command also reads this getter, so it copies the store's value rather than a pending
         // edit.
         set
         {
            if (System.Math.Abs(CuttingFeed - value) < SharedConstants.DoubleValueDifference)
            {
               return;
            }

            var controlAction = new ControlAction(PMID.PlasmaCuttingFeedID, value);

            ControlActionDone.Raise(this, new EventArgs<ControlAction>(controlAction));

            this.RaisePropertyChanged(() => CuttingFeed);
         }
      }


      #endregion //PmControls properties

      #region PmControls button active state properties


      /// <summary>
      /// State setters are empty, so any write from a binding is discarded. The shown state always
      /// comes from IsActive, and it is re-read when PropertyChanged names the property.
      /// </summary>
      public bool BtnVoltageDesiredMinusState { get { return _pmControls.IsActive(PMID.PlasmaBtnVoltageDesiredMinusID); } set { } }
      /// <summary>
      /// Enabled properties are read-only. Each command method checks the matching one before it
      /// acts, so a disabled button does nothing even when invoked through the keyboard map.
      /// </summary>
      public bool BtnVoltageDesiredMinusEnabled { get { return _pmControls.IsEnabled(PMID.PlasmaBtnVoltageDesiredMinusID); } }

      public bool BtnVoltageDesiredPlusState { get { return _pmControls.IsActive(PMID.PlasmaBtnVoltageDesiredPlusID); } set { } }
      public bool BtnVoltageDesiredPlusEnabled { get { return _pmControls.IsEnabled(PMID.PlasmaBtnVoltageDesiredPlusID); } }


      public bool BtnCutFeedMinusState { get { return _pmControls.IsActive(PMID.PlasmaBtnCuttingFeedMinusID); } set { } }
      public bool BtnCutFeedMinusEnabled { get { return _pmControls.IsEnabled(PMID.PlasmaBtnCuttingFeedMinusID); } }

      public bool BtnCutFeedPlusState { get { return _pmControls.IsActive(PMID.PlasmaBtnCuttingFeedPlusID); } set { } }
      public bool BtnCutFeedPlusEnabled { get { return _pmControls.IsEnabled(PMID.PlasmaBtnCuttingFeedPlusID); } }

      public bool BtnSetTorchState { get { return _pmControls.IsActive(PMID.PlasmaBtnSetTorchID); } set { } }
      public bool BtnSetTorchEnabled { get { return _pmControls.IsEnabled(PMID.PlasmaBtnSetTorchID); } }

      public bool BtnSetArcOkUsedState { get { return _pmControls.IsActive(PMID.PlasmaBtnSetArcOkUsedID); } set { } }
      public bool BtnSetArcOkUsedEnabled { get { return _pmControls.IsEnabled(PMID.PlasmaBtnSetArcOkUsedID); } }

      public bool BtnSetRegulationUsedState { get { return _pmControls.IsActive(PMID.PlasmaBtnSetRegulationUsedID); } set { } }
      public bool BtnSetRegulationUsedEnabled { get { return _pmControls.IsEnabled(PMID.PlasmaBtnSetRegulationUsedID); } }


      public bool BtnProbeStartState { get { return _pmControls.IsActive(PMID.PlasmaBtnProbeStartID); } set { } }
      public bool BtnProbeStartEnabled { get { return _pmControls.IsEnabled(PMID.PlasmaBtnProbeStartID); } }

      //Для Автоматического обнаружения напряжения
      public bool BtnVoltageAutoCaptureCommandState { get { return _pmControls.IsActive(PMID.PlasmaBtnVoltageAutoCaptureID); } set { } }//Состояние кнопки Автоматического обнаружения напряжения команда
      /// <summary>
      /// CreateIdMap refers to this property and BtnVoltageAutoCaptureCommandState by string. If
      /// either property is renamed without changing its string there, it is no longer refreshed on
      /// updates.
      /// </summary>
      public bool BtnVoltageAutoCaptureEnabled { get { return _pmControls.IsEnabled(PMID.PlasmaBtnVoltageAutoCaptureID); } }//Кнопка Автоматического обнаружения напряжения разрешена

      #endregion


      #region Commands


      //Команда
      public ICommand VoltageDesiredMinusCommand
      {
         get
         {
            // The ?? with an assignment creates the command on first access and stores it in the
            // backing field.
            return _voltageDesiredMinusCommand ??
                  (_voltageDesiredMinusCommand = new RelayCommand(VoltageDesiredMinusCommandBind));
         }
      }
      //Команда

      public ICommand VoltageDesiredPlusCommand
      {
         get
         {
            return _voltageDesiredPlusCommand ??
                  (_voltageDesiredPlusCommand = new RelayCommand(VoltageDesiredPlusCommandBind));
         }
      }



      //Команда
      public ICommand CuttingFeedMinusCommand
      {
         get
         {
            // The lambda only forwards to CuttingFeedMinusCommandBind. It behaves the same as
            // passing the method group, as the other commands do.
            return _cuttingFeedMinusCommand ??
                  (_cuttingFeedMinusCommand = new RelayCommand(() => CuttingFeedMinusCommandBind()));
         }
      }

      //Команда
      public ICommand CuttingFeedPlusCommand
      {
         get
         {
            return _cuttingFeedPlusCommand ??
                  (_cuttingFeedPlusCommand = new RelayCommand(CuttingFeedPlusCommandBind));
         }
      }


//Команда
      #region CuttingFeed To ManualDFeed copy commands

      public ICommand CuttingFeedToManualDFeedCopyCommand//Команда, подачи_к_ручной подаче копия
      {
         get
         {
            // This command is not in _commandMap, so it is not registered with KeyboardManager and
            // is reached only through a binding.
            return _cuttingFeedToManualDFeedCopyCommand ??
                  (_cuttingFeedToManualDFeedCopyCommand = new RelayCommand(() =>
            {
               // When BtnJogUnitsModeState is false, the switch command is executed once before
               // the rate is assigned. This way JogRate is set after the units change, not before
               // it.
               if (!_manualControlViewModel.BtnJogUnitsModeState)
               {
                  _manualControlViewModel.SwitchJogRateUnitsCommand.Execute(null);
               }

               // Copies the current CuttingFeed from the store into the manual jog rate.
               _manualControlViewModel.JogRate = CuttingFeed;
            }));
         }
      }


      #endregion //CuttingFeed To ManualDFeed copy commands

      //Команда
      public ICommand SetTorchCommand
      {
         get
         {
            return _setTorchCommand ??
                  (_setTorchCommand = new RelayCommand(SetTorchCommandBind));
         }
      }

      //Команда
      public ICommand SetArcOkUsedCommand
      {
         get
         {
            return _setArcOkUsedCommand ??
                  (_setArcOkUsedCommand = new RelayCommand(SetArcOkUsedCommandBind));
         }
      }

      //Команда
      public ICommand SetRegulationUsedCommand
      {
         get
         {
            return _setRegulationUsedCommand ??
                  (_setRegulationUsedCommand = new RelayCommand(SetRegulationUsedCommandBind));
         }
      }

      //Команда
      public ICommand ProbeStartCommand
      {
         get
         {
            return _probeStartCommand ??
                  (_probeStartCommand = new RelayCommand(ProbeStartCommandBind));
         }
      }

      //Для Автоматического обнаружения напряжения
      public ICommand VoltageAutoCaptureCommand
      {
         get
         {
            return _voltageAutoCaptureCommand ??
                  (_voltageAutoCaptureCommand = new RelayCommand(VoltageAutoCaptureCommandBind));
         }
      }


      #endregion Commands


      //============================================================================ Public methods


      //================================================= IControlActionEventPublisher members

      public event EventHandler<EventArgs<ControlAction>> ControlActionDone;



      // For determination function of updating values of property and active state buttons panel.
      public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
      {
         // Returns the delegate created in the constructor; no new delegate is made per call.
         get { return _mControlsUpdatedEventHandler; }
      }


      //================================================================ Local methods and event handlers


      #region Methods and event handlers for Commands


      private void VoltageDesiredMinusCommandBind()
      {
         // Returns early for a disabled button: nothing is written to the store and no event is
         // raised.
         if (!BtnVoltageDesiredMinusEnabled)
         {
            return;
         }

         // The order is: write 1.0 to the store, notify State so bindings re-read IsActive, then
         // publish a ControlAction with the same ID and 1.0.
         _pmControls.SetValue(PMID.PlasmaBtnVoltageDesiredMinusID, 1.0);
         this.RaisePropertyChanged(() => BtnVoltageDesiredMinusState);
         ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnVoltageDesiredMinusID, 1.0)));
      }

      /// <summary>
      /// Follows the same guard, write, notify and publish sequence as
      /// VoltageDesiredMinusCommandBind, for the plus button.
      /// </summary>
      private void VoltageDesiredPlusCommandBind()
      {
         if (!BtnVoltageDesiredPlusEnabled)
         {
            return;
         }

         _pmControls.SetValue(PMID.PlasmaBtnVoltageDesiredPlusID, 1.0);
         this.RaisePropertyChanged(() => BtnVoltageDesiredPlusState);
         ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnVoltageDesiredPlusID, 1.0)));
      }

      /// <summary>
      /// Same sequence again, using PlasmaBtnCuttingFeedMinusID and BtnCutFeedMinusState.
      /// </summary>
      private void CuttingFeedMinusCommandBind()
      {
         if (!BtnCutFeedMinusEnabled)
         {
            return;
         }

         _pmControls.SetValue(PMID.PlasmaBtnCuttingFeedMinusID, 1.0);
         this.RaisePropertyChanged(() => BtnCutFeedMinusState);
         ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnCuttingFeedMinusID, 1.0)));
      }

      /// <summary>
      /// Same sequence again, using PlasmaBtnCuttingFeedPlusID and BtnCutFeedPlusState.
      /// </summary>
      private void CuttingFeedPlusCommandBind()
      {
         if (!BtnCutFeedPlusEnabled)
         {
            return;
         }

         _pmControls.SetValue(PMID.PlasmaBtnCuttingFeedPlusID, 1.0);
         this.RaisePropertyChanged(() => BtnCutFeedPlusState);
         ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnCuttingFeedPlusID, 1.0)));
      }


      #region CuttingFeedToManualDFeedCopyCommandBind


      // Compares the time of a direct event invoke with the time of raising it through the extension method.
      public void LocalFakeMethod(object sender)
      {
         // Restart resets the stopwatch and starts it, so the Elapsed value printed next covers
         // only the direct OnControlActionDone call.
         _swDelayBetweenClick.Restart();

         // Invokes the event directly through the local helper, with the cutting-feed minus action
         // and 1.0.
         OnControlActionDone(new ControlAction(PMID.PlasmaBtnCuttingFeedMinusID, 1.0));

         Console.WriteLine(string.Format("Invoke: {0}", _swDelayBetweenClick.Elapsed));

         // Restarts again, so the second printed time measures only the Raise extension call with
         // the same action.
         _swDelayBetweenClick.Restart();

         ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnCuttingFeedMinusID, 1.0)));

         Console.WriteLine(string.Format("Raise: {0}", _swDelayBetweenClick.Elapsed));

         Console.WriteLine("Done");
      }


      #endregion //CuttingFeedToManualDFeedCopyCommandBind

      /// <summary>
      /// Same guarded sequence, using the torch button ID and BtnSetTorchState.
      /// </summary>
      private void SetTorchCommandBind()
      {
         if (!BtnSetTorchEnabled)
         {
            return;
         }

         _pmControls.SetValue(PMID.PlasmaBtnSetTorchID, 1.0);
         this.RaisePropertyChanged(() => BtnSetTorchState);
         ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnSetTorchID, 1.0)));
      }

      /// <summary>
      /// Same guarded sequence, using the arc-OK button ID and BtnSetArcOkUsedState.
      /// </summary>
      private void SetArcOkUsedCommandBind()
      {
         if (!BtnSetArcOkUsedEnabled)
         {
            return;
         }

         _pmControls.SetValue(PMID.PlasmaBtnSetArcOkUsedID, 1.0);
         this.RaisePropertyChanged(() => BtnSetArcOkUsedState);
         ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnSetArcOkUsedID, 1.0)));
      }

      /// <summary>
      /// Same guarded sequence, using the regulation button ID and BtnSetRegulationUsedState.
      /// </summary>
      private void SetRegulationUsedCommandBind()
      {
         if (!BtnSetRegulationUsedEnabled)
         {
            return;
         }

         _pmControls.SetValue(PMID.PlasmaBtnSetRegulationUsedID, 1.0);
         this.RaisePropertyChanged(() => BtnSetRegulationUsedState);
         ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnSetRegulationUsedID, 1.0)));
      }

      /// <summary>
      /// Same guarded sequence, using the probe start button ID and BtnProbeStartState.
      /// </summary>
      private void ProbeStartCommandBind()
      {
         if (!BtnProbeStartEnabled)
         {
            return;
         }

         _pmControls.SetValue(PMID.PlasmaBtnProbeStartID, 1.0);
         this.RaisePropertyChanged(() => BtnProbeStartState);
         ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnProbeStartID, 1.0)));
      }

      //Для Автоматического обнаружения напряжения

      private void VoltageAutoCaptureCommandBind()
      {
         // Same guarded sequence for auto capture. Note that the State name notified here carries
         // the extra "Command" in it, matching the property and the map entry.
         if (!BtnVoltageAutoCaptureEnabled)
         {
            return;
         }

         _pmControls.SetValue(PMID.PlasmaBtnVoltageAutoCaptureID, 1.0);
         this.RaisePropertyChanged(() => BtnVoltageAutoCaptureCommandState);
         ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(PMID.PlasmaBtnVoltageAutoCaptureID, 1.0)));
      }

      #endregion //Methods and event handlers for Commands


      #region CreateIdCommandMap


      // Generation command dictionary for virtual elements controls from tuple of properties names

      private Dictionary<CompositeID, string[]> CreateIdMap()
      {
         // Returns the existing map when one is already set. From the constructor _map is null, so
         // a new dictionary is built.
         if (_map != null)
         {
            return _map;
         }

         // Value IDs map to one property name each. Button IDs map to two names, State and
         // Enabled, so a single update of a button ID refreshes both its active look and its
         // enabled look.
         return new Dictionary<CompositeID, string[]>
         {
            {PMID.PlasmaVoltageCurrentID, new[] {"VoltageCurrent"}},
            {PMID.PlasmaVoltageDesiredID, new[] {"VoltageDesired"}},
            {PMID.PlasmaCuttingFeedID, new[] {"CuttingFeed"}},
            {PMID.FRRRCurMinuteID, new[] {"FeedRateCurrent"}},

            {PMID.PlasmaBtnVoltageDesiredMinusID, 
             new[] {"BtnVoltageDesiredMinusState", "BtnVoltageDesiredMinusEnabled"}},
            {PMID.PlasmaBtnVoltageDesiredPlusID, 
             new[] {"BtnVoltageDesiredPlusState", "BtnVoltageDesiredPlusEnabled"}},
            {PMID.PlasmaBtnCuttingFeedMinusID, 
             new[] {"BtnCutFeedMinusState", "BtnCutFeedMinusEnabled"}},
            {PMID.PlasmaBtnCuttingFeedPlusID, 
             new[] {"BtnCutFeedPlusState", "BtnCutFeedPlusEnabled"}},

            {PMID.PlasmaBtnSetTorchID, 
             new[] {"BtnSetTorchState", "BtnSetTorchEnabled"}},
            {PMID.PlasmaBtnSetArcOkUsedID, 
             new[] {"BtnSetArcOkUsedState", "BtnSetArcOkUsedEnabled"}},
            {PMID.PlasmaBtnSetRegulationUsedID, 
             new[] {"BtnSetRegulationUsedState", "BtnSetRegulationUsedEnabled"}},
            {PMID.PlasmaBtnProbeStartID, 
             new[] {"BtnProbeStartState", "BtnProbeStartEnabled"}},
             {PMID.PlasmaBtnVoltageAutoCaptureID, 
             new[] {"BtnVoltageAutoCaptureCommandState", "BtnVoltageAutoCaptureEnabled"}}
         };
      }

      // Generation command dictionary for virtual elements commands from tuple of command
      private Dictionary<CompositeID, ICommand> CreateIdCommandMap()
      {
         // Same guard as CreateIdMap. From the constructor _commandMap is null, so the dictionary
         // below is built.
         if (_commandMap != null)
         {
            return _commandMap;
         }

         // Reading each property getter here creates its RelayCommand. The map links nine button
         // IDs to their commands and leaves out the copy command.
         return new Dictionary<CompositeID, ICommand>
         {
            {PMID.PlasmaBtnVoltageDesiredMinusID, VoltageDesiredMinusCommand},
            {PMID.PlasmaBtnVoltageDesiredPlusID, VoltageDesiredPlusCommand},
            {PMID.PlasmaBtnCuttingFeedMinusID, CuttingFeedMinusCommand},
            {PMID.PlasmaBtnCuttingFeedPlusID, CuttingFeedPlusCommand},

            {PMID.PlasmaBtnSetArcOkUsedID, SetArcOkUsedCommand},
            {PMID.PlasmaBtnProbeStartID, ProbeStartCommand},
            {PMID.PlasmaBtnSetTorchID, SetTorchCommand},
            {PMID.PlasmaBtnSetRegulationUsedID, SetRegulationUsedCommand},
            {PMID.PlasmaBtnVoltageAutoCaptureID, VoltageAutoCaptureCommand}
         };
      }


      #endregion //CreateIdCommandMap


      #region EventHandlers


 //Метод локального события
      private void OnControlActionDone(ControlAction d)
      {
         // Copies the event to a local first, so the null test and the invoke use the same
         // delegate even if a handler is removed in between.
         var controlActionDone = ControlActionDone;
         // The ?. operator invokes only when at least one handler is attached; otherwise the call
         // does nothing.
         controlActionDone?.Invoke(this, new EventArgs<ControlAction>(d));
      }


      private void OnControlsUpdatedEventHandler(object sender, EventArgs<HashSet<CompositeID>> e)
      {
         // Walks the keys of _map and tests each one against the incoming HashSet. IDs in e.Data
         // that _map lacks are ignored. For example, a set holding PlasmaCuttingFeedID and
         // PlasmaBtnSetTorchID raises CuttingFeed, BtnSetTorchState and BtnSetTorchEnabled.
         foreach (var id in _map.Keys)
         {
            if (e.Data.Contains(id))
            {
               for (var i = 0; i < _map[id].Length; ++i)
               {
                  // Uses MvvmLight's string overload of RaisePropertyChanged, so the name must
                  // match a public property exactly for the view to refresh.
                  this.RaisePropertyChanged(_map[id][i]);
               }
            }
         }
      }


      #endregion EventHandlers
   }
}
