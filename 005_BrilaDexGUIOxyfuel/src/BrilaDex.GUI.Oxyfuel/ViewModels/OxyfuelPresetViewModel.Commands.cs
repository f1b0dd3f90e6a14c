/*
 * Exposes the preset view model's events and commands to the view. Event accessors and handler
 * properties forward to private delegate fields, so views and other view models subscribe to
 * delegates that the class itself owns. Each command is created on the first read of its property
 * and cached in a backing field, so every later binding gets the same RelayCommand instance. Typed
 * commands receive the bound command parameter, such as a ListBox, a TextBox, routed event
 * arguments or a parameter Enum, and pass it on to their handler method.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Win32;
using CommonServiceLocator;

using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.External;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Controls;
using BrilaDex.GUI.Shared.Models;

using BrilaDex.GUI.Oxyfuel.Models;
using RawDataManager = BrilaDex.GUI.Oxyfuel.Library.OxyPresetLibrary;


namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
    public partial class OxyfuelPresetViewModel : ViewModelBase
    {
        #region EventHandler

        /// <summary>
        /// Custom add and remove accessors store subscribers in the private delegate fields, so
        /// invoking _selectedPresetChanged or _presetLibraryImported notifies everyone who
        /// subscribed through these events.
        /// </summary>
        public event EventHandler SelectedPresetChanged { add { _selectedPresetChanged += value; } remove { _selectedPresetChanged -= value; } }
        public event EventHandler PresetLibraryImported { add { _presetLibraryImported += value; } remove { _presetLibraryImported -= value; } }
        /// <summary>
        /// These hand out the handler delegate itself rather than an event, so a caller can attach
        /// it to another object's event; each read returns whatever the aliased field holds at that
        /// moment.
        /// </summary>
        public EventHandler<EventArgs<List<Enum>>> ReplaceParametersHandler { get { return _ReplaceParametersHandler; } }
        public EventHandler<SettingsUpdatedEventArgs> SettingsUpdatedEventHandler { get { return _SettingsUpdatedEventHandler; } }

        #region WindowEvenHandlers & Commands
        public ICommand LoadedLibraryWindowCommand
        {
            // The ?? operator builds the command only while the backing field is null, then stores
            // it, so repeated binding reads return one cached instance.
            get { return _LoadedLibraryWindowCommand ?? (_LoadedLibraryWindowCommand = new RelayCommand<RoutedEventArgs>(CloseWindow)); }
        }
        public ICommand UnloadedLibraryWindowCommand
        {
            get { return _UnloadedLibraryWindowCommand ?? (_UnloadedLibraryWindowCommand = new RelayCommand(HideOxyfuelPreset)); }
        }

        public ICommand ImportCommand
        {
            get { return _ImportCommand ?? (_ImportCommand = new RelayCommand(OpenFile)); }
        }
        public ICommand ExportCommand
        {
            get { return _ExportCommand ?? (_ExportCommand = new RelayCommand(SaveFile)); }
        }

        public ICommand SelectCommand
        {
            get { return _SelectCommand ?? (_SelectCommand = new RelayCommand<object>(Select)); }
        }
        public ICommand CancelCommand
        {
            get { return _CancelCommand ?? (_CancelCommand = new RelayCommand<object>(Cancel)); }
        }
        #endregion
        #endregion

        #region Field
        /// <summary>
        /// Expression-bodied aliases are re-evaluated on every read, so reassigning
        /// _presetUpdatedFromClientHandler or _clientSettingsSavedHandler changes what the public
        /// handler properties return.
        /// </summary>
        EventHandler<EventArgs<List<Enum>>> _ReplaceParametersHandler => _presetUpdatedFromClientHandler;
        EventHandler<SettingsUpdatedEventArgs> _SettingsUpdatedEventHandler => _clientSettingsSavedHandler;

        FrameworkElement _PresetLibraryWindow;

        /// <summary>
        /// These readonly references are set once during construction and cannot be replaced
        /// afterwards; the objects they point to can still change.
        /// </summary>
        readonly ResourceDictionary _Theme;
        readonly ResourceDictionary _Locale;
        readonly PmControls _Controls;

        readonly ClientVisualState _VisualState;
        readonly ConfigurationDataViewModel _Config;
        readonly ParametersViewModel Params;
        readonly PreheatViewModel PreheatParameters;
        readonly CuttingViewModel CuttingParameters;
        readonly RawDataManager _RawDataManager;
        readonly AccessControlViewModel _AccessControl;

        /// <summary>
        /// Not readonly, so this view model can be swapped for a new instance after construction.
        /// </summary>
        OxyfuelPresetApplyForEachViewModel _PresetApplyForEachVM;

        OxyPreset _SelectedPreset;
        /// <summary>
        /// Alias for _presetsList, so every read sees the current list object.
        /// </summary>
        ObservableSortedList<OxyPreset> _PresetLibrary => _presetsList;
        public List<string> PresetNames
        {
            // A new list is built on each read, so changing it does not affect the library; with
            // presets named A and B it yields A, B in the list's enumeration order, and it yields
            // null while the library is null.
            get { return _PresetLibrary?.Select(p => p.Name).ToList(); }
        }

        string _Input;
        string _OldPresetName;
        bool _IsReadyToTransition;
        bool _IsInMainScreen;
        bool _IsInCreateCopyScreen;

        /// <summary>
        /// Backing fields for the lazily created commands; each stays null until its property is
        /// first read.
        /// </summary>
        ICommand _LoadedLibraryWindowCommand;
        ICommand _UnloadedLibraryWindowCommand;
        ICommand _ImportCommand;
        ICommand _ExportCommand;
        ICommand _SelectCommand;
        ICommand _CancelCommand;
        ICommand _PresetSelectionChangedCommand;
        ICommand _PresetLbToFirstLineCommand;
        ICommand _PresetLbLineUpCommand;
        ICommand _PresetLbLineDownCommand;
        ICommand _PresetLbToLastLineCommand;
        ICommand _PresetDeleteCommand;
        ICommand _PresetCreateEmptyCommand;
        ICommand _PresetSaveCommand;
        ICommand _PresetCreateCopyCommand;
        ICommand _ShowPresetApplyForEachWindowCommand;
        ICommand _PresetNameTextBoxGotFocusCommand;
        ICommand _PresetNameTextBoxLostFocusCommand;
        ICommand _PresetTextBoxEditNameValueEnteredCommand;
        ICommand _PresetNewNameBoxTextChangedCommand;
        ICommand _PresetNewNameBoxLostFocusCommand;
        ICommand _PresetNewNameBoxValueEnteredCommand;
        ICommand _PlusCommand;
        ICommand _MinusCommand;
        #endregion

        #region AvailableParameters & GetAndSet
        /// <summary>
        /// The readonly modifier fixes only the collection reference; items can still be added or
        /// removed, and observers are notified of those changes.
        /// </summary>
        readonly ObservableCollection<string> available;
        #endregion

        #region LibraryWindow Commands
        public ICommand PresetSelectionChangedCommand
        {
            get { return _PresetSelectionChangedCommand ?? (_PresetSelectionChangedCommand = new RelayCommand(SelectChanged)); }
        }
        public ICommand PresetLbToFirstLineCommand
        {
            // The view is expected to bind the target ListBox as the command parameter, because
            // the typed command hands that ListBox straight to the scrolling action.
            get { return _PresetLbToFirstLineCommand ?? (_PresetLbToFirstLineCommand = new RelayCommand<ListBox>(TopAction)); }
        }
        public ICommand PresetLbLineUpCommand
        {
            get { return _PresetLbLineUpCommand ?? (_PresetLbLineUpCommand = new RelayCommand<ListBox>(UpAction)); }
        }
        public ICommand PresetLbLineDownCommand
        {
            get { return _PresetLbLineDownCommand ?? (_PresetLbLineDownCommand = new RelayCommand<ListBox>(DownAction)); }
        }
        public ICommand PresetLbToLastLineCommand
        {
            get { return _PresetLbToLastLineCommand ?? (_PresetLbToLastLineCommand = new RelayCommand<ListBox>(EndAction)); }
        }

        public ICommand PresetDeleteCommand
        {
            get { return _PresetDeleteCommand ?? (_PresetDeleteCommand = new RelayCommand(DeleteSelP)); }
        }
        public ICommand PresetSaveCommand
        {
            get { return _PresetSaveCommand ?? (_PresetSaveCommand = new RelayCommand(UpdatePreset)); }
        }
        public ICommand PresetCreateEmptyCommand
        {
            // The string command parameter is passed to NewP unchanged.
            get { return _PresetCreateEmptyCommand ?? (_PresetCreateEmptyCommand = new RelayCommand<string>(NewP)); }
        }
        public ICommand PresetCreateCopyCommand
        {
            get { return _PresetCreateCopyCommand ?? (_PresetCreateCopyCommand = new RelayCommand(Duplicate)); }
        }

        public ICommand ShowPresetApplyForEachWindowCommand
        {
            // The command runs ComputeAndSetChPresetApplyForEachWindowPosition with no parameter.
            get { return _ShowPresetApplyForEachWindowCommand ?? (_ShowPresetApplyForEachWindowCommand = new RelayCommand(ComputeAndSetChPresetApplyForEachWindowPosition)); }
        }

        #region CreateCopyWindow
        public ICommand PresetNameTextBoxGotFocusCommand
        {
            // The routed event arguments of the bound focus event are forwarded as the command
            // parameter.
            get { return _PresetNameTextBoxGotFocusCommand ?? (_PresetNameTextBoxGotFocusCommand = new RelayCommand<RoutedEventArgs>(DataGridRow_TargetUpdated)); }
        }
        public ICommand PresetNameTextBoxLostFocusCommand
        {
            get { return _PresetNameTextBoxLostFocusCommand ?? (_PresetNameTextBoxLostFocusCommand = new RelayCommand<RoutedEventArgs>(ApplyButton_Click)); }
        }
        public ICommand PresetTextBoxEditNameValueEnteredCommand
        {
            // Here the parameter is the TextBox itself, not event arguments, so the binding must
            // supply the control.
            get { return _PresetTextBoxEditNameValueEnteredCommand ?? (_PresetTextBoxEditNameValueEnteredCommand = new RelayCommand<TextBox>(DataGridRow_SourceUpdated)); }
        }

        public ICommand PresetNewNameBoxTextChangedCommand
        {
            get { return _PresetNewNameBoxTextChangedCommand ?? (_PresetNewNameBoxTextChangedCommand = new RelayCommand<RoutedEventArgs>(AutoCompleteBox_TargetUpdated)); }
        }
        public ICommand PresetNewNameBoxLostFocusCommand
        {
            get { return _PresetNewNameBoxLostFocusCommand ?? (_PresetNewNameBoxLostFocusCommand = new RelayCommand<RoutedEventArgs>(AutoCompleteBox_Loaded)); }
        }
        public ICommand PresetNewNameBoxValueEnteredCommand
        {
            // KeyEventArgs are forwarded so the handler can inspect which key was released.
            get { return _PresetNewNameBoxValueEnteredCommand ?? (_PresetNewNameBoxValueEnteredCommand = new RelayCommand<KeyEventArgs>(AutoCompleteBox_KeyUp)); }
        }
        #endregion
        #endregion

        #region Increase/Decrease Command
        public ICommand PlusCommand
        {
            // The same Enum parameter goes to both Plus and IsControlAllowed, and controls bound
            // to the command are disabled while IsControlAllowed returns false for that parameter.
            get { return _PlusCommand ?? (_PlusCommand = new RelayCommand<Enum>(Plus, IsControlAllowed)); }
        }
        public ICommand MinusCommand
        {
            // Minus is gated by the same IsControlAllowed check as Plus, so a parameter that is
            // blocked for one is blocked for the other.
            get { return _MinusCommand ?? (_MinusCommand = new RelayCommand<Enum>(Minus, IsControlAllowed)); }
        }
        #endregion
    }
}
