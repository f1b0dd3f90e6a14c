/*
 * Declares the fields, events and bindable commands of the preset view model, and the
 * SelectedPreset property. Each command wraps a handler method that does the actual work: window
 * load and unload, choosing, importing, exporting, deleting, saving, creating and copying presets,
 * editing preset names, moving through the list box and stepping cutting parameters. The load and
 * unload commands bracket the window's life by setting and clearing
 * ClientVisualState.ChildWindowOpened. PresetSelected and PresetLibraryImported tell outside
 * listeners about selection and import, and two read-only properties expose handler delegates for
 * other components to attach.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using BrilaDex.GUI.External;
using BrilaDex.GUI.Plasma.Models;
using BrilaDex.GUI.Plasma.Views;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Plasma.Enumerations;

namespace BrilaDex.GUI.Plasma.ViewModels
{
	public partial class PresetViewModel : ViewModelBase
	{
		#region Fields
		private FrameworkElement _OwnerElement;
		private readonly ResourceDictionary _FakeLanguage0043Translations;
		private readonly MoveParamsViewModel _MoveParamsViewModel;
		private readonly RegulationParamsViewModel _RegulationParamsViewModel;
		/// <summary>
		/// Initialized at declaration rather than in the constructor, so the library object exists
		/// even when the constructor returns early in design mode.
		/// </summary>
		private readonly Library.PresetLibrary _PresetStorage = new Library.PresetLibrary();
		private PresetApplyForEachViewModel _PresetApplyForEachViewModel;
		private string _PresetNameToEdit;
		private string _PresetNameToNew;
		private bool _IsEnabledPresetName;
		private bool _IsEnabledPresetNameOfNew;
		private bool _BUpdatePresetName;
		private BrilaDex.GUI.Plasma.Models.Preset _SelectedPreset;
		private ObservableSortedList<BrilaDex.GUI.Plasma.Models.Preset> _PresetList;
		readonly ConfigurationDataViewModel _ConfigurationDataViewModel;
		readonly PmControls _PmControls;
		readonly AccessControlViewModel _AccessControlViewModel;
		/// <summary>
		/// Each command field stays null until its property is first read; the property then
		/// creates the command and caches it here.
		/// </summary>
		private ICommand _CallPresetsWindowLoadedCommand;
		private ICommand _CallPresetsWindowUnloadedCommand;
		private ICommand _CallPresetSelectionChangedCommand;
		private ICommand _CallPresetSelectCommand;
		private ICommand _CallPresetCancelCommand;
		private ICommand _CallPresetImportCommand;
		private ICommand _CallPresetExportCommand;
		private ICommand _CallPresetDeleteCommand;
		private ICommand _CallPresetSaveCommand;
		private ICommand _CallPresetCreateEmptyCommand;
		private ICommand _CallPresetCreateCopyCommand;
		private ICommand _CallPresetApplyForEachActivateCommand;
		private ICommand _CallPresetNameTextBoxGotFocusCommand;
		private ICommand _CallPresetNameTextBoxLostFocusCommand;
		private ICommand _CallPresetTextBoxEditNameValueEnteredCommand;
		private ICommand _CallPresetNewNameBoxTextChangedCommand;
		private ICommand _CallPresetNewNameBoxLostFocusCommand;
		private ICommand _CallPresetNewNameBoxValueEnteredCommand;
		private ICommand _CallPresetLbToFirstLineCommand;
		private ICommand _CallPresetLbLineUpCommand;
		private ICommand _CallPresetLbLineDownCommand;
		private ICommand _CallPresetLbToLastLineCommand;
		private ICommand _CallParameterPlusCommand;
		private ICommand _CallParameterMinusCommand;
		readonly ClientVisualState _ClientVisualState;
		private readonly ObservableCollection<String> _graphicSizes;
		readonly ResourceDictionary _CurrentLanguageTranslations;
		/// <summary>
		/// Carries the preset that was chosen, which is null when no preset was selected at the
		/// time.
		/// </summary>
		public event EventHandler<EventArgs<BrilaDex.GUI.Plasma.Models.Preset>> PresetSelected;
		public event EventHandler PresetLibraryImported;
		/// <summary>
		/// Built once in the constructor around OnCuttingParametersChanged and exposed through a
		/// getter only, so other components can attach this same delegate to their own events.
		/// </summary>
		private readonly EventHandler<EventArgs<List<CuttingParameterType>>> _ReplaceParametersHandler;
		public EventHandler<EventArgs<List<CuttingParameterType>>> ReplaceParametersHandler
		{
			get
			{
				return _ReplaceParametersHandler;
			}
		}
		/// <summary>
		/// Built once in the constructor around OnSettingsUpdated, in the same way as the
		/// parameters handler.
		/// </summary>
		private readonly EventHandler<SettingsUpdatedEventArgs> _SettingsUpdatedEventHandler;
		public EventHandler<SettingsUpdatedEventArgs> SettingsUpdatedEventHandler
		{
			get { return _SettingsUpdatedEventHandler; }
		}
		#endregion
		#region Commands

		/// <summary>
		/// Every command getter builds its RelayCommand on the first read and stores it, so each
		/// later read and each binding gets the same instance. A RelayCommand&lt;T&gt; hands the
		/// binding's CommandParameter, typed as T, to its handler.
		/// </summary>
		public ICommand PresetsWindowLoadedCommand
		{
			get
			{
				// XamlBehaviour casts d.Source to Window, so this command must be raised by the
				// window's Loaded event. It sets ChildWindowOpened, focuses the element named by
				// the DefaultFocusedElement attached property and logs an error when none is set,
				// then recomputes the selection state and resets values.
				return _CallPresetsWindowLoadedCommand ?? (_CallPresetsWindowLoadedCommand = new RelayCommand<RoutedEventArgs>(XamlBehaviour));
			}
		}
		public ICommand PresetsWindowUnloadedCommand
		{
			get
			{
				// Counterpart of the loaded command; clearing ChildWindowOpened here undoes the
				// flag set when the window loaded.
				return _CallPresetsWindowUnloadedCommand ?? (_CallPresetsWindowUnloadedCommand = new RelayCommand(OnUnloadedMainWindow));
			}
		}
		public ICommand PresetSelectionChangedCommand
		{
			get
			{
				// RefreshPresetButtons raises PropertyChanged with an empty name, which WPF treats
				// as all properties changed, so every Btn*Enabled binding re-reads the selection
				// state.
				return _CallPresetSelectionChangedCommand ?? (_CallPresetSelectionChangedCommand = new RelayCommand(RefreshPresetButtons));
			}
		}
		public ICommand PresetSelectCommand
		{
			get
			{
				// The parameter is the window to close. With a preset selected and the machine
				// connected, the preset Id is stored as LastUsedProcess for the loaded module in
				// both settings objects; when disconnected, a server warning is shown instead.
				// PresetSelected is raised in every case.
				return _CallPresetSelectCommand ?? (_CallPresetSelectCommand = new RelayCommand<Window>(SelectPreset));
			}
		}
		public ICommand PresetCancelCommand
		{
			get
			{
				// CloseWindow ignores a null parameter and otherwise casts it to Window, so the
				// binding must pass the window itself.
				return _CallPresetCancelCommand ?? (_CallPresetCancelCommand = new RelayCommand<Window>(CloseWindow));
			}
		}
		public ICommand PresetImportCommand
		{
			get
			{
				return _CallPresetImportCommand ?? (_CallPresetImportCommand = new RelayCommand(OpenPresetFile));
			}
		}
		public ICommand PresetExportCommand
		{
			get
			{
				return _CallPresetExportCommand ?? (_CallPresetExportCommand = new RelayCommand(SavePresetFileAs));
			}
		}
		public ICommand PresetDeleteCommand
		{
			get
			{
				return _CallPresetDeleteCommand ?? (_CallPresetDeleteCommand = new RelayCommand(DeleteSelectedPreset));
			}
		}
		public ICommand PresetSaveCommand
		{
			get
			{
				return _CallPresetSaveCommand ?? (_CallPresetSaveCommand = new RelayCommand(SaveSelectedPreset));
			}
		}
		public ICommand PresetCreateEmptyCommand
		{
			get
			{
				return _CallPresetCreateEmptyCommand ?? (_CallPresetCreateEmptyCommand = new RelayCommand<String>(CreatePreset));
			}
		}
		public ICommand PresetCreateCopyCommand
		{
			get
			{
				return _CallPresetCreateCopyCommand ?? (_CallPresetCreateCopyCommand = new RelayCommand(DuplicateSelectedPreset));
			}
		}
		#region [Кнопки Autonumber]
		public ICommand PresetApplyForEachActivateCommand
		{
			get
			{
				return _CallPresetApplyForEachActivateCommand ?? (_CallPresetApplyForEachActivateCommand = new RelayCommand<Object>(ShowApplyForEachWindow));
			}
		}
		#endregion [Кнопки Autonumber]

		#region [Работа с именем пресета]
		public ICommand PresetNameTextBoxGotFocusCommand
		{
			get
			{
				return _CallPresetNameTextBoxGotFocusCommand ?? (_CallPresetNameTextBoxGotFocusCommand = new RelayCommand<RoutedEventArgs>(OnPresetNameGotFocus));
			}
		}
		public ICommand PresetNameTextBoxLostFocusCommand
		{
			get
			{
				return _CallPresetNameTextBoxLostFocusCommand ?? (_CallPresetNameTextBoxLostFocusCommand = new RelayCommand<RoutedEventArgs>(OnPresetNameLostFocus));
			}
		}
		public ICommand PresetTextBoxEditNameValueEnteredCommand
		{
			get
			{
				return _CallPresetTextBoxEditNameValueEnteredCommand ?? (_CallPresetTextBoxEditNameValueEnteredCommand = new RelayCommand<TextBox>(FocusIfValid));
			}
		}

		public ICommand PresetNewNameBoxTextChangedCommand
		{
			get
			{
				return _CallPresetNewNameBoxTextChangedCommand ?? (_CallPresetNewNameBoxTextChangedCommand = new RelayCommand<RoutedEventArgs>(UpdatePresetNewName));
			}
		}
		public ICommand PresetNewNameBoxLostFocusCommand
		{
			get
			{
				return _CallPresetNewNameBoxLostFocusCommand ?? (_CallPresetNewNameBoxLostFocusCommand = new RelayCommand<RoutedEventArgs>(UpdateBindingSource));
			}
		}
		public ICommand PresetNewNameBoxValueEnteredCommand
		{
			get
			{
				return _CallPresetNewNameBoxValueEnteredCommand ?? (_CallPresetNewNameBoxValueEnteredCommand = new RelayCommand<KeyEventArgs>(OnPresetNameKeyDown));
			}
		}
		#endregion [Работа с именем пресета]


		#region [Кнопки LB_Autonumber]
		public ICommand PresetLbToFirstLineCommand
		{
			get
			{
				// The four navigation commands receive the ListBox control itself as their
				// parameter.
				return _CallPresetLbToFirstLineCommand ?? (_CallPresetLbToFirstLineCommand = new RelayCommand<ListBox>(SelectFirstItem));
			}
		}
		public ICommand PresetLbLineUpCommand
		{
			get
			{
				return _CallPresetLbLineUpCommand ?? (_CallPresetLbLineUpCommand = new RelayCommand<ListBox>(SelectPreviousItem));
			}
		}
		public ICommand PresetLbLineDownCommand
		{
			get
			{
				return _CallPresetLbLineDownCommand ?? (_CallPresetLbLineDownCommand = new RelayCommand<ListBox>(SelectNextItem));
			}
		}
		public ICommand PresetLbToLastLineCommand
		{
			get
			{
				return _CallPresetLbToLastLineCommand ?? (_CallPresetLbToLastLineCommand = new RelayCommand<ListBox>(SelectLastItem));
			}
		}
		#endregion [Кнопки LB_Autonumber]

		public ICommand ParameterPlusCommand
		{
			get
			{
				// Plus and minus share CanUpdateParameter as their can-execute check, so for a
				// given parameter type they are enabled or disabled together.
				return _CallParameterPlusCommand ?? (_CallParameterPlusCommand = new RelayCommand<CuttingParameterType>(IncreaseParameter, CanUpdateParameter));
			}
		}
		public ICommand ParameterMinusCommand
		{
			get
			{
				return _CallParameterMinusCommand ?? (_CallParameterMinusCommand = new RelayCommand<CuttingParameterType>(DecreaseParameter, CanUpdateParameter));
			}
		}
		#endregion
		#region Properties
		public BrilaDex.GUI.Plasma.Models.Preset SelectedPreset
		{
			get { return _SelectedPreset; }
			set
			{
				// The static object.Equals accepts null on either side. Notification is raised
				// only on a real change, so setting the same preset again triggers no binding
				// update.
				if (!Equals(_SelectedPreset, value))
				{
					_SelectedPreset = value;
					RaisePropertyChanged("SelectedPreset");
				}
			}
		}
		#endregion
	}
}
