/*
 * View model for a G-code panel that shows the loaded program's lines, tracks a selected line,
 * marks the line the server will execute next, and sends typed MDI commands. Server-side values
 * live in the shared PmControls store: when the store reports changed control IDs through
 * ControlsUpdated, _propertyMap chooses which bindings to refresh and _setCommandMap chooses which
 * local command to rerun. User actions go out in two ways. ControlActionDone carries control
 * changes, and NotificationSent carries string requests such as "LoadFile" that another component
 * handles. Selection state is kept in step through a loop: CurStringNumber, CurStringNumberToShow
 * and SelectedCodeString set one another, and equality checks end the loop.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Microsoft.Win32;
using Newtonsoft.Json;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;
using CompositeID = BrilaDex.GUI.Shared.Models.CompositeID;

namespace BrilaDex.GUI.ViewModels
{
    public partial class GCodeControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Event declarations

        /// <summary>
        /// Raised with a ControlAction (control ID, numeric value, text) whenever the user asks the
        /// server to change something, such as the execution line, a button press or an MDI string.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

        /// <summary>
        /// Carries request keys like "LoadFile", "EditFile" or "LoadDroppedText" for a listener to
        /// act on; this class never opens files itself.
        /// </summary>
        public event EventHandler<EventArgs<string>> NotificationSent;

        /// <summary>
        /// Exposed through ControlsUpdatedEventHandler so the store can deliver the set of control
        /// IDs whose values changed.
        /// </summary>
        private readonly EventHandler<EventArgs<HashSet<CompositeID>>> _controlsUpdatedEventHandler;

        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler => _controlsUpdatedEventHandler;

        /// <summary>
        /// Each reported ID is handled in turn. For the current-string ID, the next-to-execute mark
        /// is moved first so that later refreshes read the new index. After the loop, the
        /// enablement properties are raised without regard to which IDs changed, because they
        /// depend on server state rather than on a single control.
        /// </summary>
        private void ControlsUpdated(object c, BrilaDex.GUI.Shared.Models.EventArgs<HashSet<CompositeID>> d)
        {
            foreach (var f in d.Data)
            {
                // MarkNextStringToExecute writes _curStringNumberInternal directly.
                // ReCheckAssociatedControls must therefore run after it to push the new value out
                // to the bindings.
                if (f.Equals(BrilaDex.GUI.Shared.Models.PMID.CurStringNumberID)) 
                    MarkNextStringToExecute();
                ReCheckAssociatedControls(f);
            }
            RaisePropertyChanged(nameof(GCodeFileName));
            RaisePropertyChanged(nameof(BtnLoadGCodeEnabled));
            RaisePropertyChanged(nameof(BtnLoadGCodeRecentEnabled));
            RaisePropertyChanged(nameof(BtnEditGCodeEnabled));
            RaisePropertyChanged(nameof(BtnCloseGCodeEnabled));
            RaisePropertyChanged(nameof(BtnGCodeGoToLineEnabled));
            RaisePropertyChanged(nameof(BtnSetLineToExecuteEnabled));
            RaisePropertyChanged(nameof(GCodeToEnterEnabled));
        }

        #endregion

        #region ViewModel declarations

        /// <summary>
        /// Local copy of the server's control values and of the loaded file; the getters read their
        /// values from it on each call.
        /// </summary>
        private readonly PmControls _localPmControls;
        private readonly ClientVisualState _visualState;
        private readonly AccessControlViewModel _accessControlViewModel;
        private readonly KeyboardManager _keyboardManager;
        private readonly MainWindowViewModel _mainWindowViewModel;
        private readonly PreviewControlViewModel _previewControlViewModel;

        #endregion

        #region Auxiliary declarations

        /// <summary>
        /// Maps a control ID to the names of the bound properties to raise when that control
        /// changes; one ID can refresh several properties.
        /// </summary>
        private readonly Dictionary<CompositeID, string[]> _propertyMap;
        /// <summary>
        /// Maps a control ID to a command that ReCheckAssociatedControls runs with the control's
        /// new value; only LocalStringNumberID appears here, and it maps to GoToGCodeLine.
        /// </summary>
        private readonly Dictionary<CompositeID, ICommand> _setCommandMap;
        /// <summary>
        /// Pairs button control IDs with the commands they trigger, so a control ID can be turned
        /// into an ICommand.
        /// </summary>
        private readonly Dictionary<CompositeID, ICommand> _execCommandMap;

        private ResourceDictionary _localizationDictionary;

        /// <summary>
        /// Zero-based index of the selected line; it is the backing value for CurStringNumber and
        /// the line number that SetLineToExecute sends.
        /// </summary>
        private int _curStringNumberInternal;
        /// <summary>
        /// Index whose IsNextToExecute flag was set most recently, so that MarkNextStringToExecute
        /// can clear it before it marks the new one.
        /// </summary>
        private int _nextStringPrevNum;
        /// <summary>
        /// Last ServerIsBusy value that ConsiderCenteringSelectedItem acted on; it is used to
        /// notice when the busy state ends.
        /// </summary>
        private bool _gcodeArrayNullFlag;
        private GCodeString _selectedCodeString;
        /// <summary>
        /// Set when the list box raises Loaded. Until then it is null, and every CenterSelectedItem
        /// call does nothing.
        /// </summary>
        private ListBox _listBoxView;

        private ICommand _mdiBoxLostFocusCommand;
        private ICommand _mdiBoxChangedCommand;
        private ICommand _mdiPreviewKeyDownCommand;
        private ICommand _mdiBoxGotFocusCommand;
        private ICommand _mdiBoxDropCommand;
        private ICommand _toFirstLineCommand;
        private ICommand _toM3UpCommand;
        private ICommand _fastLineUpCommand;
        private ICommand _oneLineUpCommand;
        private ICommand _oneLineDownCommand;
        private ICommand _fastLineDownCommand;
        private ICommand _toM3DownCommand;
        private ICommand _toLastLineCommand;
        private ICommand _enterGCodeCommand;
        private ICommand _loadGCodeCommand;
        private ICommand _loadGCodeRecentCommand;
        private ICommand _editGCodeCommand;
        private ICommand _createGCodeCommand;
        private ICommand _closeGCodeCommand;
        private ICommand _goToMdiCommand;
        private ICommand _gCodeReverseRun;
        private ICommand _gCodeExecuteLine;
        private ICommand _goToGCodeLineCommand;
        private ICommand _setLineToExecuteCommand;
        private ICommand _ConsiderCenteringSelectedItemCommand;
        private ICommand _gCodeListBoxLoaded;
        private ICommand _gcodeListBoxTargetUpdated;
        private ICommand _gCodeListBoxDropFile;
        private ICommand _gcodeRewindCommand;

        /// <summary>
        /// Uppercase MDI strings, oldest first, capped at PMConstants.MaxSuggestionsCount; used as
        /// the auto-complete suggestions.
        /// </summary>
        private readonly ObservableCollection<string> _mdiHistory;
        private string _recentFileSelected;

        #endregion

        #region Command builders;

        /// <summary>
        /// Throws if _execCommandMap already holds a map, so it can only produce the map while the
        /// field is null. Each command property it reads is created lazily here, on first access.
        /// </summary>
        private Dictionary<BrilaDex.GUI.Shared.Models.CompositeID, ICommand> BuildExecCommandMap()
        {
            if (_execCommandMap != null)
                throw new InvalidOperationException("_execCommandMap >> _execCommandMap is already built");

            return new Dictionary<BrilaDex.GUI.Shared.Models.CompositeID, ICommand>()
            {
                {BrilaDex.GUI.Shared.Models.PMID.BtnGCodeFirstLineID,        ToFirstLineCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnGCodePrevContourID,      ToM3UpCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnGCodeFastLineUpID,       FastLineUpCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnGCodeOneLineUpID,        OneLineUpCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnGCodeOneLineDownID,      OneLineDownCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnGCodeFastLineDownID,     FastLineDownCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnGCodeNextContourID,      ToM3DownCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnGCodeLastLineID,         ToLastLineCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnNewGCodeID,              CreateGCodeCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnCloseGCodeID,            CloseGCodeCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnLoadGCodeID,             LoadGCodeCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnLoadRecentGCodeID,       LoadGCodeRecentCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnMDIEnterID,              GoToMdiCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnGCodeExecuteLineID,      GCodeExecuteLineCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnEditGCodeID,             EditGCodeCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnSetCurrentLineToExecuteID, SetLineToExecuteCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnGcodeRewindId,           GCodeRewindCommand},
                {BrilaDex.GUI.Shared.Models.PMID.BtnGCodeReverseRunID,       GCodeReverseRunCommand}
            };
        }

        /// <summary>
        /// Same single-build guard as BuildExecCommandMap. The one entry makes a server-side change
        /// to LocalStringNumberID scroll the list to that line.
        /// </summary>
        private Dictionary<BrilaDex.GUI.Shared.Models.CompositeID, ICommand> BuildSetCommandMap()
        {
            if (_setCommandMap != null)
                throw new InvalidOperationException($"_setCommandMap >> _setCommandMap = {_setCommandMap}");

            return new Dictionary<BrilaDex.GUI.Shared.Models.CompositeID, ICommand>()
            {
                {BrilaDex.GUI.Shared.Models.PMID.LocalStringNumberID, GoToGCodeLineCommand}
            };
        }

        /// <summary>
        /// Lists, for each control ID, the bound properties whose values come from it. For example,
        /// a change to TotalStringsCountID must refresh the "line x of y" text and the clamped line
        /// numbers, because both depend on the count.
        /// </summary>
        private Dictionary<CompositeID, string[]> BuildPropertyMap()
        {
            var map = new Dictionary<CompositeID, string[]>();
            map.Add(
                BrilaDex.GUI.Shared.Models.PMID.CurStringNumberID,
                new string[]
                {
                    nameof(CurStringNumber),
                    nameof(GCodeCurLine),
                    nameof(CurStringNumberToShow),
                    nameof(SelectedCodeString),
                    nameof(NextLineToExecute),
                    nameof(StringsAreNotSynchronized)
                });
            map.Add(
                BrilaDex.GUI.Shared.Models.PMID.TotalStringsCountID,
                new string[]
                {
                    nameof(TotalStringsCount),
                    nameof(GCodeCurLine),
                    nameof(CurStringNumber),
                    nameof(CurStringNumberToShow)
                });
            map.Add(
                BrilaDex.GUI.Shared.Models.PMID.GCodeToEnterID,
                new string[]
                {
                    nameof(GCodeToEnter)
                });
            map.Add(
                BrilaDex.GUI.Shared.Models.PMID.FilePathID,
                new string[]
                {
                    nameof(GCodeFileName)
                });
            map.Add(
                BrilaDex.GUI.Shared.Models.PMID.BtnCloseGCodeID,
                new string[]
                {
                    nameof(BtnCloseGCodeState),
                    nameof(BtnCloseGCodeEnabled)
                });
            map.Add(
                BrilaDex.GUI.Shared.Models.PMID.BtnGCodeReverseRunID,
                new string[]
                {
                    nameof(BtnGCodeReverseRunState),
                    nameof(BtnGCodeReverseRunEnabled)
                });
            map.Add(
                BrilaDex.GUI.Shared.Models.PMID.BtnGCodeExecuteLineID,
                new string[]
                {
                    nameof(BtnGCodeExecuteLineState),
                    nameof(BtnGCodeExecuteLineEnabled)
                });
            map.Add(
                BrilaDex.GUI.Shared.Models.PMID.LocalStringNumberID,
                new string[]
                {
                    nameof(CurStringNumber)
                });

            return map;
        }

        #endregion

        #region Command definitions

        /// <summary>
        /// Every command property below is created on first access and cached in its backing field,
        /// so bindings and the exec map get the same instance. The second delegate, where there is
        /// one, is the can-execute check that keeps the matching navigation method's index in
        /// range.
        /// </summary>
        public ICommand GCodeRewindCommand =>
            _gcodeRewindCommand ?? (_gcodeRewindCommand = new RelayCommand(GCodeRewind));

        public ICommand ToFirstLineCommand =>
            _toFirstLineCommand ??
            (_toFirstLineCommand = new RelayCommand(ToFirstLine, ToFirstLineButtonIsEnabled));

        public ICommand ToM3UpCommand =>
            _toM3UpCommand ??
            (_toM3UpCommand = new RelayCommand(ToM3Up, CheckMoveUpAsSoonAsPossibleAvailable));

        public ICommand FastLineUpCommand =>
            _fastLineUpCommand ??
            (_fastLineUpCommand = new RelayCommand(FastLineUp, FastLineUpEnabled));

        public ICommand OneLineUpCommand =>
            _oneLineUpCommand ??
            (_oneLineUpCommand = new RelayCommand(OneLineUp, IsEnableToRewindBackward));

        public ICommand OneLineDownCommand =>
            _oneLineDownCommand ??
            (_oneLineDownCommand = new RelayCommand(OneLineDown, IsEnableToRewindForward));

        public ICommand FastLineDownCommand =>
            _fastLineDownCommand ??
            (_fastLineDownCommand = new RelayCommand(FastLineDown, FastLineDownEnabled));

        public ICommand ToM3DownCommand =>
            _toM3DownCommand ??
            (_toM3DownCommand = new RelayCommand(ToM3Down, CheckMoveDownAsSoonAsPossibleAvailable));

        public ICommand ToLastLineCommand =>
            _toLastLineCommand ??
            (_toLastLineCommand = new RelayCommand(ToLastLine, ToLastLineButtonIsEnabled));

        public ICommand CreateGCodeCommand =>
            _createGCodeCommand ??
            (_createGCodeCommand = new RelayCommand(CreateGCode));

        public ICommand EnterGCodeCommand =>
            _enterGCodeCommand ??
            (_enterGCodeCommand = new RelayCommand<AutoCompleteBox>(EnterGCode));

        public ICommand LoadGCodeCommand =>
            _loadGCodeCommand ??
            (_loadGCodeCommand = new RelayCommand(LoadGCode));

        public ICommand LoadGCodeRecentCommand =>
            _loadGCodeRecentCommand ??
            (_loadGCodeRecentCommand = new RelayCommand(LoadGCodeRecent));

        public ICommand EditGCodeCommand =>
            _editGCodeCommand ??
            (_editGCodeCommand = new RelayCommand(EditGCode));

        public ICommand CloseGCodeCommand =>
            _closeGCodeCommand ??
            (_closeGCodeCommand = new RelayCommand(CloseGCode));

        public ICommand GoToMdiCommand =>
            _goToMdiCommand ??
            (_goToMdiCommand = new RelayCommand(GoToMdi));

        public ICommand GoToGCodeLineCommand =>
            _goToGCodeLineCommand ??
            (_goToGCodeLineCommand = new RelayCommand<int>(GoToGCodeLine));

        public ICommand SetLineToExecuteCommand =>
            _setLineToExecuteCommand ??
            (_setLineToExecuteCommand = new RelayCommand(SetLineToExecute));

        public ICommand ConsiderCenteringSelectedItemCommand =>
            _ConsiderCenteringSelectedItemCommand ??
            (_ConsiderCenteringSelectedItemCommand = new RelayCommand(ConsiderCenteringSelectedItem));

        public ICommand GCodeListBoxTargetUpdatedCommand =>
            _gcodeListBoxTargetUpdated ??
            (_gcodeListBoxTargetUpdated = new RelayCommand<DataTransferEventArgs>(GCodeListBoxTargetUpdated));

        public ICommand GCodeReverseRunCommand =>
            _gCodeReverseRun ??
            (_gCodeReverseRun = new RelayCommand(GCodeReverseRun));

        public ICommand GCodeExecuteLineCommand =>
            _gCodeExecuteLine ??
            (_gCodeExecuteLine = new RelayCommand(GCodeExecuteLine));

        #endregion

        #region MDI commands

        public ICommand MdiBoxChangedCommand =>
            _mdiBoxChangedCommand ??
            (_mdiBoxChangedCommand = new RelayCommand<RoutedEventArgs>(MdiBoxChanged));

        public ICommand MdiBoxLostFocusCommand =>
            _mdiBoxLostFocusCommand ??
            (_mdiBoxLostFocusCommand = new RelayCommand<RoutedEventArgs>(MdiBoxLostFocus));

        public ICommand MdiPreviewKeyDownCommand =>
            _mdiPreviewKeyDownCommand ??
            (_mdiPreviewKeyDownCommand = new RelayCommand<KeyEventArgs>(MdiPreviewKeyDown));

        public ICommand MdiBoxGotFocusCommand =>
            _mdiBoxGotFocusCommand ??
            (_mdiBoxGotFocusCommand = new RelayCommand<RoutedEventArgs>(MdiBoxGotFocus));

        public ICommand MdiBoxDropCommand =>
            _mdiBoxDropCommand ??
            (_mdiBoxDropCommand = new RelayCommand<DragEventArgs>(MdiBoxDrop));

        public ICommand GCodeListBoxLoadedCommand =>
            _gCodeListBoxLoaded ??
            (_gCodeListBoxLoaded = new RelayCommand<ListBox>(GCodeListBoxLoaded));

        public ICommand GCodeListBoxDropFileCommand =>
            _gCodeListBoxDropFile ??
            (_gCodeListBoxDropFile = new RelayCommand<DragEventArgs>(GCodeListBoxDropFile));
        #endregion

        #region MDI properties/variables

        public ObservableCollection<string> MdiHistory => _mdiHistory;

        public bool MdiFocused
        {
            get => _mdiFocused;
            set
            {
                _mdiFocused = value;
                RaisePropertyChanged(nameof(MdiFocused));
            }
        }

        private bool _mdiFocused;
        #endregion

        #region IDE properties
        /// <summary>
        /// Server's zero-based current-string value plus one, so it is one-based just like
        /// CurStringNumberToShow and can be compared with it directly.
        /// </summary>
        public int NextLineToExecute => Convert.ToInt32(_localPmControls.GetValue(BrilaDex.GUI.Shared.Models.PMID.CurStringNumberID)) + 1;

        /// <summary>
        /// True when the highlighted line differs from the server's next line to execute. The
        /// setter is empty and only exists so that a two-way binding has something to call.
        /// </summary>
        public bool StringsAreNotSynchronized
        {
            get => CurStringNumberToShow != NextLineToExecute;
            set { }
        }

        // These ones are numbered from 1, but client numbers from 0
        public int CurStringNumberToShow
        {
            get => CurStringNumber + 1;
            // The setter clamps the value into 1..TotalStringsCount and selects
            // GCodeArray[value-1]; the chain through SelectedCodeString then updates
            // CurStringNumber. For example, with 50 lines, 70 becomes 50 and selects index 49, and
            // 0 becomes 1 and selects index 0. It raises no change notification of its own.
            set
            {
                if (value < 1)
                    value = 1;
                if (TotalStringsCount > 0 && value > TotalStringsCount)
                    value = TotalStringsCount;
                if (GCodeArray != null && GCodeArray.Count > 0 && value <= GCodeArray.Count)
                    SelectedCodeString = GCodeArray[value - 1];
            }
        }

        /// <summary>
        /// Zero-based selected line. When TotalStringsCount is positive the setter clamps to
        /// 0..Total-1, and with 50 lines a value of 60 is stored as 49. If the count is zero, only
        /// the lower bound of 0 applies.
        /// </summary>
        public int CurStringNumber
        {
            get => _curStringNumberInternal;
            set
            {
                if (value < 0)
                    value = 0;
                if (TotalStringsCount > 0 && value >= TotalStringsCount)
                    value = TotalStringsCount - 1;
                // Returning on an unchanged value stops the loop in which
                // ReCheckAssociatedControls sets CurStringNumberToShow, that sets
                // SelectedCodeString, and that sets CurStringNumber again.
                if (_curStringNumberInternal == value)
                    return;
                _curStringNumberInternal = value;
                // Moves the preview to the same line, passing the index as uint; the clamp above
                // keeps it from being negative.
                _previewControlViewModel.SetCurrentItemFromClientCommand.Execute((uint)value);
                ReCheckAssociatedControls(BrilaDex.GUI.Shared.Models.PMID.CurStringNumberID);
            }
        }

        /// <summary>
        /// The value comes from the store. The setter ignores its argument and only refreshes the
        /// text built from the count.
        /// </summary>
        public int TotalStringsCount
        {
            get => (int) _localPmControls.GetValue(BrilaDex.GUI.Shared.Models.PMID.TotalStringsCountID);
            set => RaisePropertyChanged(nameof(GCodeCurLine));
        }

        /// <summary>
        /// MDI text is kept in the shared store instead of a field. Each write also refreshes the
        /// Enter button's enabled state.
        /// </summary>
        public string GCodeToEnter
        {
            get => _localPmControls.GetStringValue(BrilaDex.GUI.Shared.Models.PMID.GCodeToEnterID);
            set
            {
                _localPmControls.SetStringValue(BrilaDex.GUI.Shared.Models.PMID.GCodeToEnterID, value);
                RaisePropertyChanged(nameof(GCodeToEnter));
                RaisePropertyChanged(nameof(BtnEnterGCodeEnabled));
            }
        }

        public string GCodeFileName
        {
            get => _localPmControls.GetStringValue(BrilaDex.GUI.Shared.Models.PMID.FilePathID);
            set
            {
                _localPmControls.SetStringValue(BrilaDex.GUI.Shared.Models.PMID.FilePathID, value);
                RaisePropertyChanged(nameof(GCodeFileName));
            }
        }

        /// <summary>
        /// The State setters here and below ignore the value and only raise a notification, since
        /// the real state is in the store.
        /// </summary>
        public bool BtnCloseGCodeState
        {
            get => _localPmControls.IsActive(BrilaDex.GUI.Shared.Models.PMID.BtnCloseGCodeID);
            set => RaisePropertyChanged(nameof(BtnCloseGCodeState));
        }

        /// <summary>
        /// Needs a reachable, idle server outside demo mode, and also a client that is not
        /// read-only; the recent-file variant below leaves out the read-only check.
        /// </summary>
        public bool BtnLoadGCodeEnabled
        {
            get
            {
                if (_visualState.ServerAvailable && !_visualState.ServerIsBusy && !_visualState.IsDemoMode)
                    return !_accessControlViewModel.ClientReadonly;
                return false;
            }
        }

        public bool BtnLoadGCodeRecentEnabled => _visualState.ServerAvailable && !_visualState.ServerIsBusy && !_visualState.IsDemoMode;

        /// <summary>
        /// MDI input also needs the device to be active, on top of the same server and access
        /// conditions as loading a file.
        /// </summary>
        public bool GCodeToEnterEnabled
        {
            get
            {
                if (_visualState.DeviceIsActive && _visualState.ServerAvailable && !_visualState.ServerIsBusy &&
                    !_visualState.IsDemoMode)
                    return !_accessControlViewModel.ClientReadonly;
                return false;
            }
        }

        /// <summary>
        /// GCodeToEnterIsValid is set by MdiBoxChanged, so this stays false until the box has been
        /// edited and has passed validation.
        /// </summary>
        public bool BtnEnterGCodeEnabled => GCodeToEnterEnabled && GCodeToEnterIsValid;
		
        public bool BtnEditGCodeEnabled
        {
            get
            {
                if (_visualState.ServerAvailable && !_visualState.ServerIsBusy && GCodeArray != null && GCodeArray.Count > 0)
                    return !_visualState.IsDemoMode;
                return false;
            }
        }

        public bool BtnCloseGCodeEnabled
        {
            get
            {
                if (_visualState.ServerAvailable && !_visualState.ServerIsBusy && GCodeArray != null && GCodeArray.Count > 0)
                    return !_visualState.IsDemoMode;
                return false;
            }
        }

        public bool BtnGCodeGoToLineEnabled
        {
            get
            {
                var result = _visualState.ServerAvailable && !_visualState.ServerIsBusy && GCodeArray != null &&
                             GCodeArray.Count > 0;
                return result && !_visualState.IsDemoMode;
            }
        }

        public bool BtnSetLineToExecuteEnabled
        {
            get
            {
                var result = _visualState.ServerAvailable && !_visualState.ServerIsBusy && GCodeArray != null &&
                             GCodeArray.Count > 0;
                return result && !_visualState.IsDemoMode;
            }
        }

        /// <summary>
        /// These can-execute checks guard the array indexing in the navigation methods. The fast up
        /// check needs index above 10, so index 11 jumps to 1 and index 10 is disabled. The fast
        /// down check needs index below Total-11, so with 100 lines, index 88 jumps to 98 and index
        /// 89 is disabled.
        /// </summary>
        private bool ToFirstLineButtonIsEnabled() => CurStringNumber > 0;

        private bool FastLineUpEnabled() => CurStringNumber > 10;

        private bool IsEnableToRewindBackward() => CurStringNumber > 0;

        private bool IsEnableToRewindForward() => CurStringNumber < TotalStringsCount - 1;

        private bool FastLineDownEnabled() => CurStringNumber < TotalStringsCount - 11;

        private bool ToLastLineButtonIsEnabled() => CurStringNumber < TotalStringsCount - 1;

        public bool BtnGCodeExecuteLineState
        {
            get => _localPmControls.IsActive(BrilaDex.GUI.Shared.Models.PMID.BtnGCodeExecuteLineID);
            set => RaisePropertyChanged(nameof(BtnGCodeExecuteLineState));
        }

        /// <summary>
        /// Whether execute-line and reverse-run are enabled comes from the store, not from local
        /// visual state.
        /// </summary>
        public bool BtnGCodeExecuteLineEnabled => _localPmControls.IsEnabled(BrilaDex.GUI.Shared.Models.PMID.BtnGCodeExecuteLineID);

        public bool BtnGCodeReverseRunState
        {
            get => _localPmControls.IsActive(BrilaDex.GUI.Shared.Models.PMID.BtnGCodeReverseRunID);
            set => RaisePropertyChanged(nameof(BtnGCodeReverseRunState));
        }

        public bool BtnGCodeReverseRunEnabled => _localPmControls.IsEnabled(BrilaDex.GUI.Shared.Models.PMID.BtnGCodeReverseRunID);

        public List<GCodeString> GCodeArray
        {
            get => _localPmControls.CurrentFile.Lines;
            set
            {
                if (_localPmControls.CurrentFile?.Lines != null && GCodeArray.Count > 0)
                {
                    SelectedCodeString = GCodeArray[0];
                    MarkNextStringToExecute();
                    CurStringNumber = 0;
                    if (NextLineToExecute > 0 && _listBoxView != null)
                        CurStringNumberToShow = NextLineToExecute;
                }

                // An empty property name tells the binding engine that every property may have
                // changed, so all bindings on this view model re-read.
                RaisePropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Null values are ignored, so the selection can never be cleared through this setter. When
        /// the new item's StringNumber already equals CurStringNumber, the field is stored without
        /// a notification; this stops the selection loop.
        /// </summary>
        public GCodeString SelectedCodeString
        {
            get => _selectedCodeString;
            set
            {
                if (value == null)
                    return;
                _selectedCodeString = value;
                if (CurStringNumber == value.StringNumber)
                    return;
                CurStringNumber = value.StringNumber;
                RaisePropertyChanged(nameof(SelectedCodeString));
            }
        }

        /// <summary>
        /// Builds the "line x of y" text from a localized format string, for example current index
        /// 11 with 340 lines gives arguments 12 and 340. It is empty when no lines are loaded, and
        /// it needs UpdateCurrentDictionary to have set _localizationDictionary first.
        /// </summary>
        public string GCodeCurLine
        {
            get
            {
                if (TotalStringsCount != 0)
                    return string.Format(
                        (string)_localizationDictionary[BrilaDex.GUI.Properties.Resources.LocalizationDictionaryCurStringOn],
                        CurStringNumber + 1,
                        TotalStringsCount);
                return string.Empty;
            }
        }

        public string RecentFileSelected
        {
            get => _recentFileSelected;
            set => _recentFileSelected = value;
        }

        public bool GCodeToEnterIsValid { get; private set; }
        /// <summary>
        /// Set by GCodeListBoxDropFile just before the matching notification is raised, so the
        /// handler can read the dropped path or text from here.
        /// </summary>
        public string DroppedGCodeFilename { get; private set; }
        public string DroppedGCodeText { get; private set; }

        #endregion

        #region Auxiliary methods

        /// <summary>
        /// True when the file has contour start lines and the selection is past the first of them,
        /// which means ToM3Up has an earlier start to move to.
        /// </summary>
        private bool CheckMoveUpAsSoonAsPossibleAvailable()
        {
            return
                _localPmControls.CurrentFile.ContourStartLines.Count > 0 &&
                CurStringNumber > _localPmControls.CurrentFile.ContourStartLines[0];
        }

        /// <summary>
        /// True when the selection is before the last listed contour start, which means ToM3Down
        /// has a later start to move to.
        /// </summary>
        private bool CheckMoveDownAsSoonAsPossibleAvailable()
        {
            return
                _localPmControls.CurrentFile.ContourStartLines.Count > 0 &&
                CurStringNumber <
                _localPmControls.CurrentFile.ContourStartLines[_localPmControls.CurrentFile.ContourStartLines.Count - 1];
        }

        #endregion

        #region Button logic
        
        /// <summary>
        /// Moves the selection to the first line when it is not already there, then asks the server
        /// to make the selected line the execution line. SetLineToExecute reads
        /// _curStringNumberInternal at the moment it runs.
        /// </summary>
        private void GCodeRewind()
        {
            if (CurStringNumber > 0)
                ToFirstLine();
            SetLineToExecute();
        }

        private void GCodeListBoxLoaded(ListBox listBox)
        {
            _listBoxView = listBox;
        }

        /// <summary>
        /// Only the first of several dropped files is used. Unicode text is checked before plain
        /// text, so a drop that offers both formats is read as Unicode.
        /// </summary>
        private void GCodeListBoxDropFile(DragEventArgs e)
        {
            try
            {
                if (e.Data == null)
                    return;

                IDataObject data = e.Data;
                if (data.GetDataPresent(DataFormats.FileDrop))
                {
                    var files = data.GetData(DataFormats.FileDrop) as string[];
                    if (files == null)
                        return;

                    DroppedGCodeFilename = files.FirstOrDefault();
                    PMExceptionHandler.LogMessage(string.Format("Dropped file: {0}", DroppedGCodeFilename ?? "null"),
                        PMExceptionHandler.Level.Info, nameof(GCodeControlViewModel));
                    // The dropped path is only recorded and announced here; the NotificationSent
                    // handler loads it.
                    NotificationSent.Raise(this, new EventArgs<string>("LoadDroppedFile"));
                }
                else if (data.GetDataPresent(DataFormats.UnicodeText))
                {
                    DroppedGCodeText = data.GetData(DataFormats.UnicodeText) as string;
                    PMExceptionHandler.LogMessage(string.Format("Dropped unicode text: {0}", DroppedGCodeText ?? "null"),
                        PMExceptionHandler.Level.Info, nameof(GCodeControlViewModel));
                    NotificationSent.Raise(this, new EventArgs<string>("LoadDroppedText"));
                }
                else if (data.GetDataPresent(DataFormats.Text))
                {
                    DroppedGCodeText = data.GetData(DataFormats.Text) as string;
                    PMExceptionHandler.LogMessage(string.Format("Dropped text: {0}", DroppedGCodeText ?? "null"),
                        PMExceptionHandler.Level.Info, nameof(GCodeControlViewModel));
                    NotificationSent.Raise(this, new EventArgs<string>("LoadDroppedText"));
                }
            }
            catch (Exception exc)
            {
                PMExceptionHandler.Log(exc, PMExceptionHandler.Level.Critical, nameof(GCodeControlViewModel));
                _mainWindowViewModel.ShowClientWarning(_localizationDictionary["MessageGCodeDropFailed"] as string);
            }
        }

        #region Custom validation logic & binding

        /// <summary>
        /// Runs the binding's validation rules without writing to the source. The box counts as
        /// valid only with no validation error and non-blank text, and the result gates the Enter
        /// button.
        /// </summary>
        private void MdiBoxChanged(RoutedEventArgs o)
        {
            Console.WriteLine("MdiBoxChanged");
            AutoCompleteBox box = (AutoCompleteBox)o.Source;

            BindingExpression expression = box.GetBindingExpression(AutoCompleteBox.TextProperty);
            expression.ValidateWithoutUpdate();
            if (!expression.HasError && !string.IsNullOrWhiteSpace(box.Text))
            {
                GCodeToEnterIsValid = true;
            }
            else
            {
                GCodeToEnterIsValid = false;
            }

            RaisePropertyChanged(nameof(BtnEnterGCodeEnabled));
        }
        
        /// <summary>
        /// Clears invalid text when leaving the box, then gives keyboard handling back:
        /// ControlInput is turned off and the key collections emptied on focus are filled again.
        /// </summary>
        private void MdiBoxLostFocus(RoutedEventArgs o)
        {
            Console.WriteLine("MdiBoxLostFocus");
            AutoCompleteBox box = o.Source as AutoCompleteBox;
            BindingExpression expression = box?.GetBindingExpression(AutoCompleteBox.TextProperty);

            if (expression != null && expression.HasError)
                GCodeToEnter = string.Empty;

            _visualState.ControlInput = false;
            _keyboardManager.FillKeyCollections();
            RaisePropertyChanged(nameof(BtnEnterGCodeEnabled));
        }

        /// <summary>
        /// Return is handled in two ways. With a suggestion highlighted in the open drop-down, the
        /// suggestion is sent as it is. Otherwise the typed text goes through HandleBox. Left and
        /// Right only close the drop-down.
        /// </summary>
        private void MdiPreviewKeyDown(KeyEventArgs o)
        {
            var box = o.Source as AutoCompleteBox;

            if (o.Key == Key.Return)
            {
                Console.WriteLine("MdiPreviewKeyDown: Return");

                if (box != null && box.IsDropDownOpen && box.SelectedItem != null)
                {
                    var gcodeInstruction = box.SelectedItem as string;
                    if (string.IsNullOrEmpty(gcodeInstruction))
                    {
                        // An empty or non-string selection leaves the key unhandled, so the box
                        // can process Return in its own way.
                        o.Handled = false;
                        return;
                    }

                    // History update: an existing entry is removed and added again at the end, so
                    // repeated commands move to the newest position. A new entry at full capacity
                    // first drops index 0, the oldest, and the list never grows past
                    // MaxSuggestionsCount.
                    if (MdiHistory.Contains(gcodeInstruction.ToUpper()))
                        MdiHistory.Remove(gcodeInstruction.ToUpper());
                    else if (MdiHistory.Count >= PMConstants.MaxSuggestionsCount)
                        MdiHistory.RemoveAt(0);
                    MdiHistory.Add(gcodeInstruction.ToUpper());

                    // The suggestion is sent with its original case, while the history keeps the
                    // uppercase form.
                    ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(BrilaDex.GUI.Shared.Models.PMID.GCodeToEnterID, 0, gcodeInstruction)));
                    GCodeToEnter = string.Empty;
                    RaisePropertyChanged(nameof(BtnEnterGCodeEnabled));
                    CloseMdiBox();
                    o.Handled = true;
                    return;
                }

                HandleBox(box);
                o.Handled = true;
                return;
            }

            if (o.Key != Key.Left && o.Key != Key.Right)
                return;

            Console.WriteLine("MdiPreviewKeyDown: Left/Right");
            if (box == null || !box.IsDropDownOpen)
                return;

            // Runs through the dispatcher helper because the drop-down's state belongs to the UI
            // element.
            UtilityMethods.RunInDispatcherThread(() => box.IsDropDownOpen = false, null);
        }

        /// <summary>
        /// When the drag offers text, the drop is accepted as a copy and focus is forced back to
        /// the MDI box. The early return leaves e.Handled unset on that path, so it is only set for
        /// drags without text or after an exception.
        /// </summary>
        private void MdiBoxDrop(DragEventArgs e)
        {
            try
            {
                if (e.Data != null)
                {
                    IDataObject data = e.Data;
                    if (data.GetDataPresent(DataFormats.UnicodeText) ||
                        data.GetDataPresent(DataFormats.Text) ||
                        data.GetDataPresent(DataFormats.StringFormat))
                    {
                        e.Effects = DragDropEffects.Copy;
                        // Setting false and then true raises two notifications, so a focus binding
                        // that reacts to true fires even if MdiFocused was already true.
                        MdiFocused = false;
                        MdiFocused = true;
                        return;
                    }
                }
            }
            catch(Exception exc)
            {
                PMExceptionHandler.Log(exc, PMExceptionHandler.Level.Critical, nameof(GCodeControlViewModel));
            }
            e.Handled = true;
        }

        /// <summary>
        /// While the box has focus, ControlInput is on and the key collections are cleared, so
        /// typed characters do not trigger keyboard actions; MdiBoxLostFocus undoes both. An empty
        /// box opens its history drop-down straight away.
        /// </summary>
        private void MdiBoxGotFocus(RoutedEventArgs obj)
        {
            Console.WriteLine("MdiBoxGotFocus");
            AutoCompleteBox box = (AutoCompleteBox)obj.Source;

            _visualState.ControlInput = true;
            _keyboardManager.ClearKeyCollections();

            if (string.IsNullOrEmpty(box.Text) && MdiHistory.Any())
                box.IsDropDownOpen = true;
        }
        #endregion

        /// <summary>
        /// Takes a one-based line number and clamps it into the list. With 50 lines, 0 becomes
        /// index 0, 60 becomes 49 and 7 becomes 6. Any exception from the selection or centering is
        /// swallowed.
        /// </summary>
        private void GoToGCodeLine(int aGcodeLineNum)
        {
            try
            {
                if (aGcodeLineNum <= 0)
                    CurStringNumber = 0;
                else if (aGcodeLineNum > TotalStringsCount)
                    CurStringNumber = TotalStringsCount - 1;
                else
                    CurStringNumber = aGcodeLineNum - 1;

                CenterSelectedItem(_listBoxView);
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Sends the selected zero-based index as the server's current-string value, provided a
        /// file is loaded and the server is available and idle.
        /// </summary>
        private void SetLineToExecute()
        {
            if (!BtnSetLineToExecuteEnabled)
                return;
            var c = new ControlAction(BrilaDex.GUI.Shared.Models.PMID.CurStringNumberID, _curStringNumberInternal, "");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(c));
        }

        /// <summary>
        /// Returns only when the server is idle and was idle the last time this ran. The list is
        /// re-centered on every call while the server is busy, and once more on the first call
        /// after it becomes idle.
        /// </summary>
        private void ConsiderCenteringSelectedItem()
        {
            if (!_visualState.ServerIsBusy && _gcodeArrayNullFlag == _visualState.ServerIsBusy)
                return;

            _gcodeArrayNullFlag = _visualState.ServerIsBusy;

            CenterSelectedItem(_listBoxView);
        }

        /// <summary>
        /// When the list's binding target updates, the highlight is moved to the server's next
        /// line. The one-based number is then passed to GoToGCodeLine, which converts it back to an
        /// index and centers it.
        /// </summary>
        private void GCodeListBoxTargetUpdated(DataTransferEventArgs e)
        {
            if (e.TargetObject == null)
                return;
            if (CurStringNumberToShow != NextLineToExecute)
                CurStringNumberToShow = NextLineToExecute;
            GoToGCodeLine(CurStringNumberToShow);
        }

        /// <summary>
        /// Selecting and centering run through the dispatcher helper, because this method is also
        /// reached from GCodeRewind as well as from a button.
        /// </summary>
        private void ToFirstLine()
        {
            UtilityMethods.RunInDispatcherThread(() =>
            {
                SelectedCodeString = GCodeArray[0];
                CenterSelectedItem(_listBoxView);
            }, null);
        }

        /// <summary>
        /// Contour start lines are indices into GCodeArray. With starts [5, 20, 40]: from 45 it
        /// goes to 40, from 30 to 20, from 40 to 20 and from 20 to 5, so a line sitting on a start
        /// moves to the previous start.
        /// </summary>
        private void ToM3Up()
        {
            if (!CheckMoveUpAsSoonAsPossibleAvailable())
                return;

            var contourStartLines = _localPmControls.CurrentFile.ContourStartLines;
            var count = contourStartLines.Count;
            // Past the last start there is no next start to bound the search, so the last start is
            // chosen directly.
            if (contourStartLines[count - 1] < CurStringNumber)
            {
                SelectedCodeString = GCodeArray[contourStartLines[count - 1]];
                CenterSelectedItem(_listBoxView);
                return;
            }

            for (var i = 0; i < count - 1; i++)
            {
                if (contourStartLines[i] > CurStringNumber || contourStartLines[i + 1] < CurStringNumber)
                    continue;
                SelectedCodeString = GCodeArray[contourStartLines[i]];
                CenterSelectedItem(_listBoxView);
                return;
            }
        }

        /// <summary>
        /// With starts [5, 20, 40]: from 3 it goes to 5, from 5 to 20 and from 30 to 40. At 40 or
        /// beyond, the can-execute check disables the command.
        /// </summary>
        private void ToM3Down()
        {
            if (!CheckMoveDownAsSoonAsPossibleAvailable())
                return;

            var contourStartLines = _localPmControls.CurrentFile.ContourStartLines;
            var count = contourStartLines.Count;
            if (contourStartLines[0] > CurStringNumber)
            {
                SelectedCodeString = GCodeArray[contourStartLines[0]];
                CenterSelectedItem(_listBoxView);
                return;
            }

            for (var i = 0; i < count - 1; i++)
            {
                if (contourStartLines[i] == CurStringNumber ||
                    contourStartLines[i] < CurStringNumber && contourStartLines[i + 1] > CurStringNumber)
                {
                    SelectedCodeString = GCodeArray[contourStartLines[i + 1]];
                    CenterSelectedItem(_listBoxView);
                    return;
                }
            }
        }

        /// <summary>
        /// These four methods index without checks of their own; they rely on the can-execute
        /// checks of their commands to keep the index in range.
        /// </summary>
        private void OneLineUp()
        {
            SelectedCodeString = GCodeArray[CurStringNumber - 1];
            CenterSelectedItem(_listBoxView);
        }

        private void OneLineDown()
        {
            SelectedCodeString = GCodeArray[CurStringNumber + 1];
            CenterSelectedItem(_listBoxView);
        }

        private void FastLineUp()
        {
            SelectedCodeString = GCodeArray[CurStringNumber - 10];
            CenterSelectedItem(_listBoxView);
        }

        private void FastLineDown()
        {
            SelectedCodeString = GCodeArray[CurStringNumber + 10];
            CenterSelectedItem(_listBoxView);
        }

        /// <summary>
        /// Sets CurStringNumber as well as the selection, so the index is set even if the selected
        /// item's StringNumber already matched.
        /// </summary>
        private void ToLastLine()
        {
            SelectedCodeString = GCodeArray[TotalStringsCount - 1];
            CurStringNumber = TotalStringsCount - 1;
            CenterSelectedItem(_listBoxView);
        }

        private void CreateGCode()
        {
            NotificationSent.Raise(this, new EventArgs<string>("CreateFile"));
        }

        /// <summary>
        /// Each of these handlers checks again the condition that enables its button, because the
        /// exec map can invoke the command without going through the button.
        /// </summary>
        private void LoadGCode()
        {
            if (!BtnLoadGCodeEnabled)
                return;
            NotificationSent.Raise(this, new EventArgs<string>("LoadFile"));
        }

        private void LoadGCodeRecent()
        {
            // Checks MenuItemEnabled instead of BtnLoadGCodeRecentEnabled, so the recent-file
            // request follows the menu's state.
            if (!_visualState.MenuItemEnabled)
                return;
            NotificationSent.Raise(this, new EventArgs<string>("LoadRecentFile"));
        }

        private void EditGCode()
        {
            if (!BtnEditGCodeEnabled)
                return;
            NotificationSent.Raise(this, new EventArgs<string>("EditFile"));
        }

        private void CloseGCode()
        {
            if (!BtnCloseGCodeEnabled)
                return;
            // The close request goes to the server as a control action with value 1; the local
            // file list is not changed here.
            var message = new ControlAction(BrilaDex.GUI.Shared.Models.PMID.BtnCloseGCodeID, 1,"");
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(message));
        }

        /// <summary>
        /// The button path: it refocuses the MDI box and then sends the typed text through the same
        /// checks and history update as pressing Return.
        /// </summary>
        private void EnterGCode(AutoCompleteBox mdiBox)
        {
            if (!BtnEnterGCodeEnabled)
                return;
            Console.WriteLine("EnterGCode");
            MdiFocused = false;
            MdiFocused = true;
            HandleBox(mdiBox);
        }

        private void GoToMdi()
        {
            if (!GCodeToEnterEnabled)
                return;
            Console.WriteLine("GoToMdi");
            MdiFocused = false;
            MdiFocused = true;
        }

        private void GCodeExecuteLine()
        {
            if (BtnGCodeExecuteLineEnabled)
                ControlActionDone.Raise(this,new EventArgs<ControlAction>( new ControlAction(BrilaDex.GUI.Shared.Models.PMID.BtnGCodeExecuteLineID, 1, "")));
        }

        private void GCodeReverseRun()
        {
            if (BtnGCodeReverseRunEnabled)
                ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(BrilaDex.GUI.Shared.Models.PMID.BtnGCodeReverseRunID, 1, "")));
        }

        #endregion

        #region Check box which indicates if the gcode is next line to execute

        /// <summary>
        /// Moves the next-to-execute flag from the previously marked line to the server's current
        /// line. The count checks skip indices past the end of the list, for example after a
        /// shorter file is loaded.
        /// </summary>
        private void MarkNextStringToExecute()
        {
            var next = Convert.ToInt32(_localPmControls.GetValue(BrilaDex.GUI.Shared.Models.PMID.CurStringNumberID));
            var itemsCount = GCodeArray.Count;
            if (itemsCount > _nextStringPrevNum)
                GCodeArray[_nextStringPrevNum].IsNextToExecute = false;
            if (itemsCount > next)
                GCodeArray[next].IsNextToExecute = true;
            if (_nextStringPrevNum == next)
                return;
            // Writes the backing field directly, bypassing the CurStringNumber setter, so no
            // preview command and no notifications run here; ControlsUpdated refreshes the
            // bindings next. Both fields change only when the server's value differs from the last
            // mark.
            _curStringNumberInternal = next;
            _nextStringPrevNum = next;
        }
        #endregion

        #region IDE binding

        /// <summary>
        /// Only IDs listed in _propertyMap are handled. For the current-string ID, the shown number
        /// is synchronised first, so the properties raised afterwards read the updated selection.
        /// </summary>
        private void ReCheckAssociatedControls(BrilaDex.GUI.Shared.Models.CompositeID sender)
        {
            if (!_propertyMap.ContainsKey(sender))
                return;

            if (sender.Equals(BrilaDex.GUI.Shared.Models.PMID.CurStringNumberID)) 
                CurStringNumberToShow = CurStringNumber < 0 ? 1 : CurStringNumber + 1;

            for (int i = 0; i < _propertyMap[sender].Length; i++)
                RaisePropertyChanged(_propertyMap[sender][i]);

            // Runs the mapped command with the store's raw value. For LocalStringNumberID this
            // calls GoToGCodeLine, which treats the value as one-based.
            if (_setCommandMap.ContainsKey(sender))
                _setCommandMap[sender].Execute(_localPmControls.GetValue(sender));
        }

        #endregion

        #region Support methods

        /// <summary>
        /// Moves keyboard focus to the main window's background element, which takes focus away
        /// from the MDI box and closes its input state through MdiBoxLostFocus.
        /// </summary>
        private static void CloseMdiBox()
        {
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;

            if (mainWindow?.mainBackground == null)
                return;

            if (!mainWindow.mainBackground.IsFocused)
            {
                Console.WriteLine("CloseMdiBox");
                mainWindow.mainBackground.Focus();
            }
        }

        /// <summary>
        /// Sends the typed MDI text only when it is non-blank and its binding exists and has no
        /// validation error. The text is stored in history in uppercase but sent with its original
        /// case, and then the box is cleared and focus moved away.
        /// </summary>
        private void HandleBox(AutoCompleteBox box)
        {
            BindingExpression expression = box.GetBindingExpression(AutoCompleteBox.TextProperty);

            if (string.IsNullOrWhiteSpace(box.Text) || expression == null || expression.HasError)
                return;

            if (MdiHistory.Contains(box.Text.ToUpper()))
                MdiHistory.Remove(box.Text.ToUpper());
            else if (MdiHistory.Count >= PMConstants.MaxSuggestionsCount)
                MdiHistory.RemoveAt(0);

            MdiHistory.Add(box.Text.ToUpper());

            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(BrilaDex.GUI.Shared.Models.PMID.GCodeToEnterID, 0, box.Text)));

            GCodeToEnter = string.Empty;
            RaisePropertyChanged(nameof(BtnEnterGCodeEnabled));

            CloseMdiBox();
        }

        /// <summary>
        /// Scrolls so that the selected index sits about half a viewport from the top. With a
        /// viewport height of 20 and index 57, the offset is 57-10=47. When the viewport has no
        /// height yet, a half-height of 8 is used.
        /// </summary>
        private static void CenterSelectedItem(Selector source)
        {
            if (source == null)
                return;

            UtilityMethods.RunInDispatcherThread(() =>
            {
                var scrollViewer = (ScrollViewer)HelperMethods.GetChildByType(source, typeof(ScrollViewer));
                var halfViewport = scrollViewer.ViewportHeight > 0 ? Math.Floor(scrollViewer.ViewportHeight / 2) : 8;
                scrollViewer.ScrollToVerticalOffset(source.SelectedIndex - halfViewport);
            }, null);
        }
        
        /// <summary>
        /// Fetches the current localization dictionary from the IoC container. GCodeCurLine is
        /// refreshed because its format string comes from this dictionary.
        /// </summary>
        public void UpdateCurrentDictionary()
        {
            _localizationDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            RaisePropertyChanged(nameof(GCodeCurLine));
        }
        #endregion
    }
}
