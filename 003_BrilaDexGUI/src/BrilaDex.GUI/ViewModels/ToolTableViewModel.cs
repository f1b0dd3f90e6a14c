/*
 * Backs a tool table editor window. The table arrives as an XML string from the shared controls
 * and is deserialized and unit-converted, and its tools become a sorted, editable list. On Ok the
 * list is copied back, converted with the units swapped, serialized and published through
 * ControlActionDone. Cancel or closing without Ok reloads the stored string and drops the edits.
 * The tool-number and pocket-number dictionaries hold shared in-use flags that adding, removing,
 * combo-box changes and reloads all update, and a language update must fill them before any config
 * load. A small pocket-position dialog edits a working copy of the selected tool's nine
 * coordinates and writes them back only on its Ok.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Threading;
using System.Windows.Data;
using System.Collections.Generic;

using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Models;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.External;
using BrilaDex.GUI.Persistence;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// Both a subscriber and a publisher: it exposes two handler delegates for whoever publishes
    /// control and settings updates to invoke, and it raises ControlActionDone with the edited
    /// table.
    /// </summary>
    public class ToolTableViewModel : ViewModelBase, IControlsUpdatedEventSubscriber, IControlActionEventPublisher
    {
        #region Fields

        /// <summary>
        /// Raised only by Ok, with a ControlAction for PMID.ToolTableConfigID whose value is the
        /// serialized table; if serialization failed, that value is an empty string.
        /// </summary>
        public event EventHandler<Shared.Models.EventArgs<ControlAction>> ControlActionDone;

        /// <summary>
        /// Built in the constructor from this class's own handler methods. They are exposed
        /// read-only so a publisher can invoke them directly.
        /// </summary>
        private readonly EventHandler<Shared.Models.EventArgs<HashSet<CompositeID>>> _controlsUpdatedEventHandler;
        private readonly EventHandler<SettingsUpdatedEventArgs> _settingsUpdatedEventHandler;

        /// <summary>
        /// Set to true by Ok and Cancel; the setter raises PropertyChanged only when the value
        /// actually changes.
        /// </summary>
        private bool _closeTrigger;
        /// <summary>
        /// Decides in WindowClosing whether edits are kept. It is true only after Ok and reset to
        /// false each time the window loads.
        /// </summary>
        private bool _toolTableAccepted;

        /// <summary>
        /// Distance unit captured once at construction. Loading passes it and the live client
        /// setting to the converter in one order, and saving passes them in the opposite order.
        /// </summary>
        private readonly DistanceUnits _currentDistanceUnit;

        /// <summary>
        /// Element named by the window's DefaultFocusedElement attached property; it is focused
        /// once when the window loads.
        /// </summary>
        private FrameworkElement _focusedElement;
        /// <summary>
        /// The pocket dialog's default focus element, captured when that dialog loads and focused
        /// each time it is shown; null until the dialog has loaded.
        /// </summary>
        private FrameworkElement _pocketPosFocusedElement;

        /// <summary>
        /// Maps each watched control ID to the property names to re-raise when that control
        /// changes; built once by CreateMonitoredData.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> _monitoredData;

        private readonly PmControls _pmControls;
        private readonly ClientVisualState _clientVisualState;

        /// <summary>
        /// Localized resources. Null until the first settings update that reports a language
        /// change, and both number-name updaters read from it.
        /// </summary>
        private ResourceDictionary _dictionary;

        /// <summary>
        /// Deserialized table; null until a non-empty string deserializes successfully.
        /// UseGeneralToolChangePos reads it directly.
        /// </summary>
        private ToolTableConfig _toolTableConfig;
        /// <summary>
        /// The list the grid edits. It is built from _toolTableConfig.Tools and copied back into
        /// the config only when saving.
        /// </summary>
        private ObservableSortedList<Tool> _tools;
        private Tool _selectedTool;

        private GeneralToolChangePosition _generalToolChangePosition;

        /// <summary>
        /// Shared in-use flags for the number combo boxes; AddTool, RemoveTool, the number-changed
        /// commands and RestoreUsedNumbers all write NotUsed on these same entries. Both stay null
        /// until the first language update assigns the PMConstants dictionaries.
        /// </summary>
        private Dictionary<ToolNumbers, ToolInfo> _toolNumbers;
        private Dictionary<PocketNumbers, PocketInfo> _pocketNumbers;

        #region Pocket position window data

        /// <summary>
        /// Working copy of the selected tool's pocket coordinates for the pocket-position dialog;
        /// written back to the tool only by PocketPositionWindowOk.
        /// </summary>
        private double _pocketX;
        private double _pocketY;
        private double _pocketZ;
        private double _pocketA;
        private double _pocketB;
        private double _pocketC;
        private double _pocketU;
        private double _pocketV;
        private double _pocketW;

        private bool _pocketPositionWindowOpened;

        #endregion

        #endregion

        #region Properties

        public EventHandler<Shared.Models.EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
        {
            get { return _controlsUpdatedEventHandler; }
        }

        public EventHandler<SettingsUpdatedEventArgs> SettingsUpdatedEventHandler
        {
            get { return _settingsUpdatedEventHandler; }
        }

        public bool CloseTrigger
        {
            get { return _closeTrigger; }
            set
            {
                if (_closeTrigger == value)
                    return;
                _closeTrigger = value;
                RaisePropertyChanged("CloseTrigger");
            }
        }

        /// <summary>
        /// LoadToolTableConfig and WindowClosing replace the backing field directly, so those swaps
        /// raise nothing here; after a reload, the controls-updated handler raises "Tools" itself.
        /// </summary>
        public ObservableSortedList<Tool> Tools
        {
            get { return _tools; }
            set
            {
                if (Equals(_tools, value))
                    return;
                _tools = value;
                RaisePropertyChanged("Tools");
            }
        }

        /// <summary>
        /// Set by AddTool and RemoveTool as well as by the view; the pocket dialog reads from it
        /// and writes back to it.
        /// </summary>
        public Tool SelectedTool
        {
            get { return _selectedTool; }
            set
            {
                if (Equals(_selectedTool, value)) return;

                _selectedTool = value;
                RaisePropertyChanged("SelectedTool");
            }
        }

        /// <summary>
        /// Reads and writes _toolTableConfig directly, so it requires a loaded config; it has no
        /// backing field of its own.
        /// </summary>
        public bool UseGeneralToolChangePos
        {
            get { return _toolTableConfig.UseGenToolChangePos; }
            set
            {
                if (_toolTableConfig.UseGenToolChangePos == value)
                    return;
                _toolTableConfig.UseGenToolChangePos = value;

                RaisePropertyChanged("UseGeneralToolChangePos");
            }
        }

        /// <summary>
        /// Loading assigns the backing field directly, so a reload does not raise a
        /// GenToolChangePos notification.
        /// </summary>
        public GeneralToolChangePosition GenToolChangePos
        {
            get { return _generalToolChangePosition; }
            set
            {
                if (Equals(_generalToolChangePosition, value))
                    return;
                _generalToolChangePosition = value;
                RaisePropertyChanged("GenToolChangePos");
            }
        }

        /// <summary>
        /// The locale updaters change entries of this dictionary in place, which this setter's
        /// Equals check cannot see; the settings handler therefore raises TNumbers and PNumbers by
        /// hand.
        /// </summary>
        public Dictionary<ToolNumbers, ToolInfo> TNumbers
        {
            get { return _toolNumbers; }
            set
            {
                if (Equals(_toolNumbers, value))
                    return;
                _toolNumbers = value;
                RaisePropertyChanged("TNumbers");
            }
        }

        public Dictionary<PocketNumbers, PocketInfo> PNumbers
        {
            get { return _pocketNumbers; }
            set
            {
                if (Equals(_pocketNumbers, value))
                    return;
                _pocketNumbers = value;
                RaisePropertyChanged("PNumbers");
            }
        }

        /// <summary>
        /// Set to true by PocketPositionWindowShow and back to false by that dialog's Ok and
        /// Cancel.
        /// </summary>
        public bool PocketPositionWindowOpened
        {
            get { return _pocketPositionWindowOpened; }
            set
            {
                if (_pocketPositionWindowOpened == value)
                    return;
                _pocketPositionWindowOpened = value;
                RaisePropertyChanged("PocketPositionWindowOpened");
            }
        }

        /// <summary>
        /// A new value within SharedConstants.DoubleValueDifference of the stored one is ignored:
        /// the old value stays and no notification is raised. The other eight coordinate setters
        /// follow the same rule.
        /// </summary>
        public double PocketX
        {
            get { return _pocketX; }
            set
            {
                if (Math.Abs(_pocketX - value) < SharedConstants.DoubleValueDifference)
                    return;
                _pocketX = value;
                RaisePropertyChanged("PocketX");
            }
        }

        public double PocketY
        {
            get { return _pocketY; }
            set
            {
                if (Math.Abs(_pocketY - value) < SharedConstants.DoubleValueDifference)
                    return;
                _pocketY = value;
                RaisePropertyChanged("PocketY");
            }
        }

        public double PocketZ
        {
            get { return _pocketZ; }
            set
            {
                if (Math.Abs(_pocketZ - value) < SharedConstants.DoubleValueDifference)
                    return;
                _pocketZ = value;
                RaisePropertyChanged("PocketZ");
            }
        }

        public double PocketA
        {
            get { return _pocketA; }
            set
            {
                if (Math.Abs(_pocketA - value) < SharedConstants.DoubleValueDifference)
                    return;
                _pocketA = value;
                RaisePropertyChanged("PocketA");
            }
        }

        public double PocketB
        {
            get { return _pocketB; }
            set
            {
                if (Math.Abs(_pocketB - value) < SharedConstants.DoubleValueDifference)
                    return;
                _pocketB = value;
                RaisePropertyChanged("PocketB");
            }
        }

        public double PocketC
        {
            get { return _pocketC; }
            set
            {
                if (Math.Abs(_pocketC - value) < SharedConstants.DoubleValueDifference)
                    return;
                _pocketC = value;
                RaisePropertyChanged("PocketC");
            }
        }

        public double PocketU
        {
            get { return _pocketU; }
            set
            {
                if (Math.Abs(_pocketU - value) < SharedConstants.DoubleValueDifference)
                    return;
                _pocketU = value;
                RaisePropertyChanged("PocketU");
            }
        }

        public double PocketV
        {
            get { return _pocketV; }
            set
            {
                if (Math.Abs(_pocketV - value) < SharedConstants.DoubleValueDifference)
                    return;
                _pocketV = value;
                RaisePropertyChanged("PocketV");
            }
        }

        public double PocketW
        {
            get { return _pocketW; }
            set
            {
                if (Math.Abs(_pocketW - value) < SharedConstants.DoubleValueDifference)
                    return;
                _pocketW = value;
                RaisePropertyChanged("PocketW");
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Reads all shared state from PmGlobal.PmControls. LoadToolTableConfig is called with no
        /// data and returns at once, so the table stays unloaded until a controls update or a
        /// window close supplies the config string.
        /// </summary>
        public ToolTableViewModel()
        {
            PmControls pm = _pmControls = PmGlobal.PmControls;

            _clientVisualState = pm.ClientVisualState;

            _currentDistanceUnit = pm.ClientSettings.System.DistanceUnits;

            // The handlers are attached to this object's own delegate fields, so updates reach the
            // view model only when a publisher invokes the exposed delegates.
            _controlsUpdatedEventHandler += ViewModelControlsUpdatedEventHandler;
            _settingsUpdatedEventHandler += ViewModelSettingsUpdatedEventHandler;

            // Must run while _monitoredData is still null, because CreateMonitoredData throws
            // otherwise.
            _monitoredData = CreateMonitoredData();

            LoadToolTableConfig();
        }

        #endregion

        #region Commands

        #region Tool table commands

        #region Data grid commands

        /// <summary>
        /// Each command is created on first access and cached in its field, so repeated bindings
        /// receive the same instance.
        /// </summary>
        private RelayCommand<DataTransferEventArgs> _dataGridTargetUpdatedCommand;

        public ICommand DataGridTargetUpdatedCommand
        {
            get { return _dataGridTargetUpdatedCommand ?? (_dataGridTargetUpdatedCommand = new RelayCommand<DataTransferEventArgs>(DataGridTargetUpdated)); }
        }

        private RelayCommand<DataGrid> _dataGridLoadedCommand;

        public ICommand DataGridLoadedCommand
        {
            get { return _dataGridLoadedCommand ?? (_dataGridLoadedCommand = new RelayCommand<DataGrid>(DataGridLoaded)); }
        }

        /// <summary>
        /// The command is typed for MouseButtonEventArgs while its method takes object; the method
        /// casts to RoutedEventArgs, which MouseButtonEventArgs derives from.
        /// </summary>
        private RelayCommand<MouseButtonEventArgs> _dataGridSelectionChangedCommand;

        public ICommand DataGridSelectionChangedCommand
        {
            get { return _dataGridSelectionChangedCommand ?? (_dataGridSelectionChangedCommand = new RelayCommand<MouseButtonEventArgs>(DataGridSelectionChanged)); }
        }

        private RelayCommand<TextBox> _editTextBoxCommand;

        public ICommand EditTextBoxCommand
        {
            get { return _editTextBoxCommand ?? (_editTextBoxCommand = new RelayCommand<TextBox>(EditTextBox)); }
        }

        private RelayCommand<RoutedEventArgs> _textBoxChangedCommand;

        public ICommand TextBoxChangedCommand
        {
            get { return _textBoxChangedCommand ?? (_textBoxChangedCommand = new RelayCommand<RoutedEventArgs>(TextBoxChanged)); }
        }

        private RelayCommand<RoutedEventArgs> _textBoxLostFocusCommand;

        public ICommand TextBoxLostFocusCommand
        {
            get { return _textBoxLostFocusCommand ?? (_textBoxLostFocusCommand = new RelayCommand<RoutedEventArgs>(TextBoxLostFocus)); }
        }

        #endregion

        private RelayCommand<SelectionChangedEventArgs> _toolNumberChangedCommand;

        public ICommand ToolNumberChangedCommand
        {
            get { return _toolNumberChangedCommand ?? (_toolNumberChangedCommand = new RelayCommand<SelectionChangedEventArgs>(ToolNumberChanged)); }
        }

        private RelayCommand<SelectionChangedEventArgs> _pocketNumberChangedCommand;

        public ICommand PocketNumberChangedCommand
        {
            get { return _pocketNumberChangedCommand ?? (_pocketNumberChangedCommand = new RelayCommand<SelectionChangedEventArgs>(PocketNumberChanged)); }
        }

        private RelayCommand _addToolCommand;

        public ICommand AddToolCommand
        {
            get { return _addToolCommand ?? (_addToolCommand = new RelayCommand(AddTool)); }
        }

        private RelayCommand _removeToolCommand;

        public ICommand RemoveToolCommand
        {
            get { return _removeToolCommand ?? (_removeToolCommand = new RelayCommand(RemoveTool)); }
        }

        private RelayCommand _okCommand;

        public ICommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new RelayCommand(Ok)); }
        }

        private RelayCommand _cancelCommand;

        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(Cancel)); }
        }

        #endregion

        #region Window commands

        private RelayCommand<RoutedEventArgs> _windowLoadedCommand;

        public ICommand WindowLoadedCommand
        {
            get { return _windowLoadedCommand ?? (_windowLoadedCommand = new RelayCommand<RoutedEventArgs>(WindowLoaded)); }
        }

        private RelayCommand _windowClosingCommand;

        public ICommand WindowClosingCommand
        {
            get { return _windowClosingCommand ?? (_windowClosingCommand = new RelayCommand(WindowClosing)); }
        }

        private RelayCommand _pocketPositionWindowShowCommand;

        public ICommand PocketPositionWindowShowCommand
        {
            get { return _pocketPositionWindowShowCommand ?? (_pocketPositionWindowShowCommand = new RelayCommand(PocketPositionWindowShow)); }
        }

        private RelayCommand<RoutedEventArgs> _pocketPositionWindowLoadedCommand;

        public ICommand PocketPositionWindowLoadedCommand
        {
            get { return _pocketPositionWindowLoadedCommand ?? (_pocketPositionWindowLoadedCommand = new RelayCommand<RoutedEventArgs>(PocketPositionWindowLoaded)); }
        }

        private RelayCommand _pocketPositionWindowOkCommand;

        public ICommand PocketPositionWindowOkCommand
        {
            get { return _pocketPositionWindowOkCommand ?? (_pocketPositionWindowOkCommand = new RelayCommand(PocketPositionWindowOk)); }
        }

        private RelayCommand _pocketPositionWindowCancelCommand;

        public ICommand PocketPositionWindowCancelCommand
        {
            get { return _pocketPositionWindowCancelCommand ?? (_pocketPositionWindowCancelCommand = new RelayCommand(PocketPositionWindowCancel)); }
        }

        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Empty or whitespace input leaves all state untouched. A failed deserialize is logged and
        /// also leaves the current config, tools and flags as they were. On success the converted
        /// config becomes the source for the tool list and the general change position, and the
        /// in-use flags are rebuilt from it.
        /// </summary>
        private void LoadToolTableConfig(string data = null)
        {
            if (String.IsNullOrWhiteSpace(data))
                return;

            ToolTableConfig toolTableConfig = SerializationOperations<ToolTableConfig>.DeserializeFromXMLString(data);

            if (toolTableConfig == null)
            {
                BrilaDex.GUI.Shared.Core.PMExceptionHandler.LogMessage(Management.GetCurrentMethodName(), BrilaDex.GUI.Shared.Core.PMExceptionHandler.Level.Error, "");
                return;
            }

            // Converts the freshly parsed object before it replaces the current config;
            // NewSerializeToolTableConfig passes the same two units in swapped order.
            ConvertToolTableConfigDistancesToNewDistanceUnit(toolTableConfig, _currentDistanceUnit, _pmControls.ClientSettings.System.DistanceUnits);

            _toolTableConfig = toolTableConfig;
            // The list is assigned to the backing field, so no Tools notification fires at this
            // point.
            _tools = new ObservableSortedList<Tool>(_toolTableConfig.Tools, null);
            _generalToolChangePosition = _toolTableConfig.GenToolChangePos;

            // Needs _toolNumbers and _pocketNumbers to be set, which first happens in the
            // language-updated settings handler.
            RestoreUsedNumbers();
        }

        /// <summary>
        /// Converts every distance in place: the nine general change-position axes and, for each
        /// tool, its diameter, length and nine pocket axes. Each value goes through
        /// PmControls.ConvertControlValue with the two units in the order given. The passed object
        /// is changed and nothing is returned.
        /// </summary>
        private void ConvertToolTableConfigDistancesToNewDistanceUnit(ToolTableConfig data, DistanceUnits currentDistUnits, DistanceUnits oldDistUnits)
        {
            data.GenToolChangePos.PosX = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, data.GenToolChangePos.PosX);
            data.GenToolChangePos.PosY = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, data.GenToolChangePos.PosY);
            data.GenToolChangePos.PosZ = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, data.GenToolChangePos.PosZ);
            data.GenToolChangePos.PosA = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, data.GenToolChangePos.PosA);
            data.GenToolChangePos.PosB = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, data.GenToolChangePos.PosB);
            data.GenToolChangePos.PosC = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, data.GenToolChangePos.PosC);
            data.GenToolChangePos.PosU = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, data.GenToolChangePos.PosU);
            data.GenToolChangePos.PosV = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, data.GenToolChangePos.PosV);
            data.GenToolChangePos.PosW = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, data.GenToolChangePos.PosW);

            foreach (Tool t in data.Tools)
            {
                t.Dia = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.Dia);
                t.Length = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.Length);
                t.PocketX = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.PocketX);
                t.PocketY = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.PocketY);
                t.PocketZ = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.PocketZ);
                t.PocketA = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.PocketA);
                t.PocketB = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.PocketB);
                t.PocketC = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.PocketC);
                t.PocketU = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.PocketU);
                t.PocketV = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.PocketV);
                t.PocketW = _pmControls.ConvertControlValue(currentDistUnits, oldDistUnits, t.PocketW);
            }
        }

        /// <summary>
        /// Copies the current list into the config, converts it in place with the units swapped
        /// relative to loading, and returns the XML. Any exception is logged and yields an empty
        /// string, which Ok still sends.
        /// </summary>
        private string NewSerializeToolTableConfig()
        {
            string resultXMLString = string.Empty;

            try
            {
                _toolTableConfig.Tools = Tools.ToArray();

                // Conversion runs on _toolTableConfig itself, so the config holds the converted
                // values after this call.
                ConvertToolTableConfigDistancesToNewDistanceUnit(_toolTableConfig, _pmControls.ClientSettings.System.DistanceUnits, _currentDistanceUnit);

                resultXMLString = SerializationOperations<ToolTableConfig>.SerializeToXMLString(_toolTableConfig);
            }
            catch (Exception ex)
            {
                BrilaDex.GUI.Shared.Core.PMExceptionHandler.Log(ex, BrilaDex.GUI.Shared.Core.PMExceptionHandler.Level.Error, "");
            }

            return resultXMLString;
        }

        /// <summary>
        /// Fills in the display names of the 32 tool-number entries from the resource keys Tools_T0
        /// to Tools_T31. The first call takes the dictionary from
        /// PMConstants.ToolTableConfigToolNumbersInfo. A resource that is not a string gives a null
        /// Name. Requires _dictionary to be set.
        /// </summary>
        private void UpdateToolNumbersInfoLocales()
        {
            if (_toolNumbers == null)
                _toolNumbers = PMConstants.ToolTableConfigToolNumbersInfo;

            _toolNumbers[ToolNumbers.Tool_0].Name = _dictionary["Tools_T0"] as string;
            _toolNumbers[ToolNumbers.Tool_1].Name = _dictionary["Tools_T1"] as string;
            _toolNumbers[ToolNumbers.Tool_2].Name = _dictionary["Tools_T2"] as string;
            _toolNumbers[ToolNumbers.Tool_3].Name = _dictionary["Tools_T3"] as string;
            _toolNumbers[ToolNumbers.Tool_4].Name = _dictionary["Tools_T4"] as string;
            _toolNumbers[ToolNumbers.Tool_5].Name = _dictionary["Tools_T5"] as string;
            _toolNumbers[ToolNumbers.Tool_6].Name = _dictionary["Tools_T6"] as string;
            _toolNumbers[ToolNumbers.Tool_7].Name = _dictionary["Tools_T7"] as string;
            _toolNumbers[ToolNumbers.Tool_8].Name = _dictionary["Tools_T8"] as string;
            _toolNumbers[ToolNumbers.Tool_9].Name = _dictionary["Tools_T9"] as string;
            _toolNumbers[ToolNumbers.Tool_10].Name = _dictionary["Tools_T10"] as string;
            _toolNumbers[ToolNumbers.Tool_11].Name = _dictionary["Tools_T11"] as string;
            _toolNumbers[ToolNumbers.Tool_12].Name = _dictionary["Tools_T12"] as string;
            _toolNumbers[ToolNumbers.Tool_13].Name = _dictionary["Tools_T13"] as string;
            _toolNumbers[ToolNumbers.Tool_14].Name = _dictionary["Tools_T14"] as string;
            _toolNumbers[ToolNumbers.Tool_15].Name = _dictionary["Tools_T15"] as string;
            _toolNumbers[ToolNumbers.Tool_16].Name = _dictionary["Tools_T16"] as string;
            _toolNumbers[ToolNumbers.Tool_17].Name = _dictionary["Tools_T17"] as string;
            _toolNumbers[ToolNumbers.Tool_18].Name = _dictionary["Tools_T18"] as string;
            _toolNumbers[ToolNumbers.Tool_19].Name = _dictionary["Tools_T19"] as string;
            _toolNumbers[ToolNumbers.Tool_20].Name = _dictionary["Tools_T20"] as string;
            _toolNumbers[ToolNumbers.Tool_21].Name = _dictionary["Tools_T21"] as string;
            _toolNumbers[ToolNumbers.Tool_22].Name = _dictionary["Tools_T22"] as string;
            _toolNumbers[ToolNumbers.Tool_23].Name = _dictionary["Tools_T23"] as string;
            _toolNumbers[ToolNumbers.Tool_24].Name = _dictionary["Tools_T24"] as string;
            _toolNumbers[ToolNumbers.Tool_25].Name = _dictionary["Tools_T25"] as string;
            _toolNumbers[ToolNumbers.Tool_26].Name = _dictionary["Tools_T26"] as string;
            _toolNumbers[ToolNumbers.Tool_27].Name = _dictionary["Tools_T27"] as string;
            _toolNumbers[ToolNumbers.Tool_28].Name = _dictionary["Tools_T28"] as string;
            _toolNumbers[ToolNumbers.Tool_29].Name = _dictionary["Tools_T29"] as string;
            _toolNumbers[ToolNumbers.Tool_30].Name = _dictionary["Tools_T30"] as string;
            _toolNumbers[ToolNumbers.Tool_31].Name = _dictionary["Tools_T31"] as string;
        }

        /// <summary>
        /// Same as the tool version, for the 32 pocket entries and the keys Pockets_P0 to
        /// Pockets_P31, taking PMConstants.ToolTableConfigPocketNumbersInfo on the first call.
        /// </summary>
        private void UpdatePocketNumbersInfoLocales()
        {
            if (_pocketNumbers == null)
                _pocketNumbers = PMConstants.ToolTableConfigPocketNumbersInfo;

            _pocketNumbers[PocketNumbers.Pocket_0].Name = _dictionary["Pockets_P0"] as string;
            _pocketNumbers[PocketNumbers.Pocket_1].Name = _dictionary["Pockets_P1"] as string;
            _pocketNumbers[PocketNumbers.Pocket_2].Name = _dictionary["Pockets_P2"] as string;
            _pocketNumbers[PocketNumbers.Pocket_3].Name = _dictionary["Pockets_P3"] as string;
            _pocketNumbers[PocketNumbers.Pocket_4].Name = _dictionary["Pockets_P4"] as string;
            _pocketNumbers[PocketNumbers.Pocket_5].Name = _dictionary["Pockets_P5"] as string;
            _pocketNumbers[PocketNumbers.Pocket_6].Name = _dictionary["Pockets_P6"] as string;
            _pocketNumbers[PocketNumbers.Pocket_7].Name = _dictionary["Pockets_P7"] as string;
            _pocketNumbers[PocketNumbers.Pocket_8].Name = _dictionary["Pockets_P8"] as string;
            _pocketNumbers[PocketNumbers.Pocket_9].Name = _dictionary["Pockets_P9"] as string;
            _pocketNumbers[PocketNumbers.Pocket_10].Name = _dictionary["Pockets_P10"] as string;
            _pocketNumbers[PocketNumbers.Pocket_11].Name = _dictionary["Pockets_P11"] as string;
            _pocketNumbers[PocketNumbers.Pocket_12].Name = _dictionary["Pockets_P12"] as string;
            _pocketNumbers[PocketNumbers.Pocket_13].Name = _dictionary["Pockets_P13"] as string;
            _pocketNumbers[PocketNumbers.Pocket_14].Name = _dictionary["Pockets_P14"] as string;
            _pocketNumbers[PocketNumbers.Pocket_15].Name = _dictionary["Pockets_P15"] as string;
            _pocketNumbers[PocketNumbers.Pocket_16].Name = _dictionary["Pockets_P16"] as string;
            _pocketNumbers[PocketNumbers.Pocket_17].Name = _dictionary["Pockets_P17"] as string;
            _pocketNumbers[PocketNumbers.Pocket_18].Name = _dictionary["Pockets_P18"] as string;
            _pocketNumbers[PocketNumbers.Pocket_19].Name = _dictionary["Pockets_P19"] as string;
            _pocketNumbers[PocketNumbers.Pocket_20].Name = _dictionary["Pockets_P20"] as string;
            _pocketNumbers[PocketNumbers.Pocket_21].Name = _dictionary["Pockets_P21"] as string;
            _pocketNumbers[PocketNumbers.Pocket_22].Name = _dictionary["Pockets_P22"] as string;
            _pocketNumbers[PocketNumbers.Pocket_23].Name = _dictionary["Pockets_P23"] as string;
            _pocketNumbers[PocketNumbers.Pocket_24].Name = _dictionary["Pockets_P24"] as string;
            _pocketNumbers[PocketNumbers.Pocket_25].Name = _dictionary["Pockets_P25"] as string;
            _pocketNumbers[PocketNumbers.Pocket_26].Name = _dictionary["Pockets_P26"] as string;
            _pocketNumbers[PocketNumbers.Pocket_27].Name = _dictionary["Pockets_P27"] as string;
            _pocketNumbers[PocketNumbers.Pocket_28].Name = _dictionary["Pockets_P28"] as string;
            _pocketNumbers[PocketNumbers.Pocket_29].Name = _dictionary["Pockets_P29"] as string;
            _pocketNumbers[PocketNumbers.Pocket_30].Name = _dictionary["Pockets_P30"] as string;
            _pocketNumbers[PocketNumbers.Pocket_31].Name = _dictionary["Pockets_P31"] as string;
        }

        /// <summary>
        /// Marks every entry as free except the first one the dictionary enumerates, whose NotUsed
        /// flag is left as it was.
        /// </summary>
        private void ResetToolNumbers()
        {
            foreach (KeyValuePair<ToolNumbers, ToolInfo> entry in _toolNumbers.Skip(1))
                entry.Value.NotUsed = true;
        }

        private void ResetPocketNumbers()
        {
            foreach (KeyValuePair<PocketNumbers, PocketInfo> entry in _pocketNumbers.Skip(1))
                entry.Value.NotUsed = true;
        }

        /// <summary>
        /// Rebuilds the flags from scratch: clear, then mark the numbers of each current tool. For
        /// example, tools (T1, P3) and (T4, P2) leave T1, T4, P2 and P3 used and the rest free. A
        /// number with no matching enum key throws KeyNotFoundException.
        /// </summary>
        private void RestoreUsedNumbers()
        {
            ResetToolNumbers();
            ResetPocketNumbers();

            // Mark the tool and pocket numbers of the current tools as used
            for (int i = 0; i < _tools.Count; i++)
            {
                _toolNumbers[(ToolNumbers)_tools[i].ToolNumber].NotUsed = false;
                _pocketNumbers[(PocketNumbers)_tools[i].PocketNumber].NotUsed = false;
            }
        }

        /// <summary>
        /// Adds a tool with the lowest free tool number and the lowest free pocket number, both
        /// searched from 1, marks both as used, appends the tool and selects it.
        /// </summary>
        private void AddTool()
        {
            // Refuses once Count reaches MaxToolsCount - 1. Only the tool limit is checked here;
            // the pocket search below is bounded by MaxPocketsCount.
            if (Tools.Count >= PMConstants.MaxToolsCount - 1)
            {
                HelperMethods.ShowMessageWindow(_dictionary["MessageTitle_Error"] as string, _dictionary["Message_AddTool_ToolLimit"] as string, MessageButtons.OK, MessageBoxImage.Error, CancellationToken.None, CancellationToken.None);
                return;
            }

            Tool tool = new Tool();

            // Set the default tool number to the first unused number
            for (int i = 1; i < PMConstants.MaxToolsCount; i++)
            {
                // Each candidate is checked against every tool. With tools numbered 1, 2 and 4,
                // candidates 1 and 2 are skipped and the new tool gets 3. If no candidate is free,
                // ToolNumber keeps the value new Tool() gave it.
                if (Tools.Any(t => t.ToolNumber == i))
                    continue;

                tool.ToolNumber = i;

                break;
            }

            // Set the default pocket number to the first unused number
            for (int i = 1; i < PMConstants.MaxPocketsCount; i++)
            {
                // Same search for pockets: with pockets 1 and 3 in use, the new tool gets pocket
                // 2.
                if (Tools.Any(t => t.PocketNumber == i))
                    continue;

                tool.PocketNumber = i;

                break;//Pocket number found, break the loop
            }

            // The chosen numbers are cast to the enums and used as keys, so both must exist in the
            // number dictionaries.
            _toolNumbers[(ToolNumbers)tool.ToolNumber].NotUsed = false;
            _pocketNumbers[(PocketNumbers)tool.PocketNumber].NotUsed = false;

            Tools.Add(tool);
            // Set the new tool as the selected tool
            SelectedTool = tool;
        }

        /// <summary>
        /// Frees the selected tool's numbers, removes the tool and moves the selection to a
        /// neighbour; does nothing when no tool is selected.
        /// </summary>
        private void RemoveTool()
        {
            if (SelectedTool == null)
                return;

            Tool tool = SelectedTool;

            // Taken before removal, so it is the removed row's position in the sorted list.
            int index = Tools.IndexOf(tool);

            _toolNumbers[(ToolNumbers)tool.ToolNumber].NotUsed = true;
            _pocketNumbers[(PocketNumbers)tool.PocketNumber].NotUsed = true;

            Tools.Remove(SelectedTool);

            // Once the list is empty there is nothing to move the selection to.
            if (Tools.Count <= 0)
                return;

            // Set the selected index of tool number to the previous one in the deleted tools index
            // Except if the deleted tool is zero, instead set the selected to zero
            if (index > 0)
            {
                // Example: removing index 3 of five tools selects the tool now at index 2, the one
                // directly above the removed row.
                SelectedTool = Tools[index - 1];
            }
            else if (index == 0)
            {
                // With index 0 both branches give Tools[0], the row that moved up into the removed
                // tool's place. An index of -1 (tool not found in the list) falls to the last
                // branch and clears the selection.
                SelectedTool = Tools.Count == 1 ? Tools[0] : Tools[index];
            }
            else
                SelectedTool = null;
        }

        /// <summary>
        /// Publishes the serialized table, then marks the edit as accepted so WindowClosing keeps
        /// the current data instead of reloading it, and requests closing.
        /// </summary>
        private void Ok()
        {
            ControlActionDone.Raise(this, new Shared.Models.EventArgs<ControlAction>(new ControlAction(PMID.ToolTableConfigID, 0,
                NewSerializeToolTableConfig())));

            _toolTableAccepted = true;

            CloseTrigger = true;

            _clientVisualState.ToolTableAreOpen = false;
        }

        /// <summary>
        /// Leaves _toolTableAccepted false, so WindowClosing discards the edits by reloading from
        /// the controls.
        /// </summary>
        private void Cancel()
        {
            _toolTableAccepted = false;
            CloseTrigger = true;
        }

        #region Data grid event methods

        /// <summary>
        /// Makes the text box focusable before focusing it, because Focus has no effect on an
        /// element that cannot take focus.
        /// </summary>
        private void EditTextBox(TextBox e)
        {
            if (e == null)
                return;

            e.Focusable = true;
            e.Focus();
        }

        /// <summary>
        /// Keeps the flags in step with a tool-number combo box: the newly chosen number is marked
        /// used and the replaced one is freed. Items are cast to KeyValuePair&lt;ToolNumbers,
        /// ToolInfo&gt;, so the combo box must list TNumbers entries.
        /// </summary>
        private void ToolNumberChanged(SelectionChangedEventArgs e)
        {
            if (e != null)
            {
                var added = e.AddedItems;
                var removed = e.RemovedItems;

                for (int i = 0; i < added.Count; i++)
                {
                    _toolNumbers[((KeyValuePair<ToolNumbers, ToolInfo>)added[i]).Key].NotUsed = false;
                }

                for (int i = 0; i < removed.Count; i++)
                {
                    _toolNumbers[((KeyValuePair<ToolNumbers, ToolInfo>)removed[i]).Key].NotUsed = true;
                }
            }
        }

        /// <summary>
        /// Same bookkeeping for a pocket-number combo box; its items must be PNumbers entries.
        /// </summary>
        private void PocketNumberChanged(SelectionChangedEventArgs e)
        {
            if (e != null)
            {
                for (int i = 0; i < e.AddedItems.Count; i++)
                {
                    _pocketNumbers[((KeyValuePair<PocketNumbers, PocketInfo>)e.AddedItems[i]).Key].NotUsed = false;
                }

                for (int i = 0; i < e.RemovedItems.Count; i++)
                {
                    _pocketNumbers[((KeyValuePair<PocketNumbers, PocketInfo>)e.RemovedItems[i]).Key].NotUsed = true;
                }
            }
        }

        /// <summary>
        /// Validates on every change without writing to the source, so errors show while typing;
        /// TextBoxLostFocus writes the value later.
        /// </summary>
        private static void TextBoxChanged(object c)
        {
            TextBox textBox = ((RoutedEventArgs)c).Source as TextBox;

            if (textBox == null)
                return;

            BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);

            if (bindingExpression != null)
                bindingExpression.ValidateWithoutUpdate();
        }

        /// <summary>
        /// Skipped when the server is unavailable. The flag is set to true first, then ends as
        /// whatever UtilityMethods.IsBindingUpdating reports for the ItemsSource binding.
        /// </summary>
        private void DataGridLoaded(DataGrid e)
        {
            if (!_clientVisualState.ServerAvailable)
                return;

            _clientVisualState.DataGridUpdating = true;

            BindingExpression be = BindingOperations.GetBindingExpression(e, ItemsControl.ItemsSourceProperty);

            _clientVisualState.DataGridUpdating = UtilityMethods.IsBindingUpdating(be);
        }

        /// <summary>
        /// Repeats that check after a binding transfers a value to the grid. e.Source must be a
        /// DataGrid, or the cast throws.
        /// </summary>
        private void DataGridTargetUpdated(DataTransferEventArgs e)
        {
            if (!_clientVisualState.ServerAvailable)
                return;

            BindingExpression bind = BindingOperations.GetBindingExpression((DataGrid)e.Source, e.Property);

            _clientVisualState.DataGridUpdating = UtilityMethods.IsBindingUpdating(bind);
        }

        /// <summary>
        /// Before the selection moves, any focused text box receives a LostFocus event so its
        /// lost-focus handling runs. Then the row that contains the clicked element is selected. A
        /// click outside any row gives a null container and selects nothing.
        /// </summary>
        private static void DataGridSelectionChanged(object e)
        {
            RoutedEventArgs args = (RoutedEventArgs)e;

            if (Keyboard.FocusedElement is TextBox)
                Keyboard.FocusedElement.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));

            if (args.OriginalSource == null)
                return;

            DataGridRow dataRow = ItemsControl.ContainerFromElement((DataGrid)args.Source, (DependencyObject)args.OriginalSource) as DataGridRow;

            if (dataRow != null)
                dataRow.IsSelected = true;
        }

        /// <summary>
        /// Commits valid input to the source. When the binding has a validation error, the text is
        /// instead reset from the source value, which discards the invalid input.
        /// </summary>
        private static void TextBoxLostFocus(object c)
        {
            if (!(((RoutedEventArgs)c).Source is TextBox))
                return;

            TextBox textBox = (TextBox)((RoutedEventArgs)c).Source;

            if (UpdateBindingSourceIfValid(textBox))
                return;

            // Invalid input, restore the text from the bound value
            BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);

            if (bindingExpression != null)
                bindingExpression.UpdateTarget();
        }

        /// <summary>
        /// Returns true when the box has no binding or the source was updated. Returns false only
        /// when the binding reports an error, and then the source is left unchanged.
        /// </summary>
        private static bool UpdateBindingSourceIfValid(TextBox textBox)
        {
            BindingExpression bindingExpression = textBox.GetBindingExpression(TextBox.TextProperty);

            // If this is null, nothing could be done because the text box has no binding
            if (bindingExpression == null)
                return true;

            if (bindingExpression.HasError)
                return false;

            bindingExpression.UpdateSource();

            return true;
        }

        #endregion

        #region Window event methods

        // Window loaded event
        private void WindowLoaded(RoutedEventArgs c)
        {
            // Focuses the element named by the window's DefaultFocusedElement attached property,
            // if there is one. Then it marks the table as open and clears the accepted flag, so
            // each new session starts as not accepted.
            if (c != null)
            {
                ContentControl cc = c.Source as ContentControl;
                _focusedElement = cc == null ? null : cc.GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;

                FrameworkElement focused = _focusedElement;

                if (focused != null)
                    focused.Focus();
            }

            _clientVisualState.ToolTableAreOpen = true;
            _toolTableAccepted = false;
        }

        /// <summary>
        /// Unless Ok ran first, discards the edits by reloading the stored string from the controls
        /// and rebuilding the in-use flags.
        /// </summary>
        private void WindowClosing()
        {
            if (!_toolTableAccepted)
            {
                // the edits were made on these tools: take them again from the table the controls hold
                LoadToolTableConfig(_pmControls.GetStringValue(PMID.ToolTableConfigID));
                // Also runs when the reload returned early on an empty or unreadable string, so
                // the list then falls back to the config that was loaded last.
                _tools = new ObservableSortedList<Tool>(_toolTableConfig.Tools, null);

                RestoreUsedNumbers();
            }

            _clientVisualState.ToolTableAreOpen = false;
        }

        private void PocketPositionWindowShow()
        {
            // Copy the pocket position of the selected tool to the PocketX-W parameters.
            PocketX = _selectedTool.PocketX;
            // Requires a selected tool. The values pass through the property setters, so a value
            // within the tolerance of the previous dialog value keeps that previous value.
            PocketY = _selectedTool.PocketY;
            PocketZ = _selectedTool.PocketZ;
            PocketA = _selectedTool.PocketA;
            PocketB = _selectedTool.PocketB;
            PocketC = _selectedTool.PocketC;
            PocketU = _selectedTool.PocketU;
            PocketV = _selectedTool.PocketV;
            PocketW = _selectedTool.PocketW;

            // Set after the copy, so the dialog opens with the selected tool's values.
            PocketPositionWindowOpened = true;

            // Null until PocketPositionWindowLoaded has run, so the first show may focus nothing.
            if (_pocketPosFocusedElement != null)
                _pocketPosFocusedElement.Focus();
        }

        /// <summary>
        /// Only records the dialog's default focus element; PocketPositionWindowShow does the
        /// focusing.
        /// </summary>
        private void PocketPositionWindowLoaded(RoutedEventArgs c)
        {
            if (c != null)
            {
                ContentControl cc = c.Source as ContentControl;
                _pocketPosFocusedElement = cc == null ? null : cc.GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;
            }
        }

        private void PocketPositionWindowOk()
        {
            // Copy the pocket positions back to the selected tool
            SelectedTool.PocketX = PocketX;
            // Writes the nine edited coordinates straight into SelectedTool. Cancel skips this
            // step, so the tool keeps its earlier values.
            SelectedTool.PocketY = PocketY;
            SelectedTool.PocketZ = PocketZ;
            SelectedTool.PocketA = PocketA;
            SelectedTool.PocketB = PocketB;
            SelectedTool.PocketC = PocketC;
            SelectedTool.PocketU = PocketU;
            SelectedTool.PocketV = PocketV;
            SelectedTool.PocketW = PocketW;

            PocketPositionWindowOpened = false;
        }

        private void PocketPositionWindowCancel()
        {
            PocketPositionWindowOpened = false;
        }

        #endregion

        #region Settings updated event methods

        /// <summary>
        /// Reacts only to language changes. The names are rewritten inside the existing dictionary
        /// entries, so PropertyChanged is raised by hand, and only while the window is open.
        /// </summary>
        private void ViewModelSettingsUpdatedEventHandler(object sender, SettingsUpdatedEventArgs e)
        {
            if (!e.LanguageUpdated)
                return;

            // Fetched from the MVVM Light default container. It must be set before the two
            // updaters, which read _dictionary.
            _dictionary = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;

            UpdateToolNumbersInfoLocales();
            UpdatePocketNumbersInfoLocales();

            if (!_clientVisualState.ToolTableAreOpen)
                return;

            RaisePropertyChanged("TNumbers");
            RaisePropertyChanged("PNumbers");
        }

        /// <summary>
        /// For each watched ID in the update set, reloads the table when it is the tool table
        /// config ID (matched on its ID part), then re-raises every mapped property. With the
        /// current map, a set that contains PMID.ToolTableConfigID causes one reload followed by a
        /// "Tools" notification.
        /// </summary>
        private void ViewModelControlsUpdatedEventHandler(object sender, Shared.Models.EventArgs<HashSet<CompositeID>> e)
        {
            foreach (CompositeID cID in _monitoredData.Keys)
            {
                if (e.Data.Contains(cID))
                {
                    for (int i = 0; i < _monitoredData[cID].Length; i++)
                    {
                        // The reload sits inside the per-name loop, so an entry with several names
                        // would reload once per name.
                        if (cID.ID == PMID.ToolTableConfigID.ID)
                            LoadToolTableConfig(_pmControls.GetStringValue(cID));

                        RaisePropertyChanged(_monitoredData[cID][i]);
                    }
                }
            }
        }

        #endregion

        #region Methods for loading/recalculating data

        //IMPORTANT! whenever new translation key is added, make sure to update 'UpdateValueMonitoredData' manually, since it is not done automatically
        //IMPORTANT! always keep 'UpdateValueMonitoredData' updated after adding new visual controls
        private Dictionary<CompositeID, string[]> CreateMonitoredData()
        {
            // A second call throws, because the constructor assigns the result to a readonly
            // field.
            if (_monitoredData != null)
            {
                throw new InvalidOperationException(String.Format("{0} has already been initialized", "UpdateValueMonitoredData"));
            }

            // Only the tool table config is watched; when it changes, the Tools binding is
            // refreshed.
            var monitoredData = new Dictionary<CompositeID, string[]>
            {
                { PMID.ToolTableConfigID, new string[] { "Tools" } }
            };

            return monitoredData;
        }

        #endregion

        #endregion
    }
}
