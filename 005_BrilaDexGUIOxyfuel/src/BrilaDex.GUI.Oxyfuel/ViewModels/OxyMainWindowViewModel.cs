/*
 * Links the oxyfuel main window to the preset view model and to the THC simulation controls held
 * in PmControls. User edits to feed, height or the two simulation buttons are not stored here;
 * they go out as ControlAction events through ControlActionDone. When OnControlsUpdated receives a
 * set of changed ids, it raises PropertyChanged for the property names mapped to them, so bindings
 * re-read PmControls. The constructor resolves services, subscribes to preset events, initializes
 * the preset view model, then builds the maps and registers commands with KeyboardManager. In
 * design mode only Initialize runs and the service fields stay null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

using CommandType = BrilaDex.GUI.Shared.Models.EventArgs<BrilaDex.GUI.Shared.Models.ControlAction>;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.External;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Oxyfuel.Models;
using BrilaDex.GUI.Oxyfuel.Views;
using BrilaDex.GUI.Oxyfuel.Views.PresetLibraryWindow;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using WindowInfo = BrilaDex.GUI.Shared.Helpers.WINDOWINFO;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;

namespace BrilaDex.GUI.Oxyfuel.ViewModels
{
	public partial class OxyMainWindowViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
	{
		/// <summary>
		/// Maps each control id to the property names to refresh when that id changes; filled once
		/// in the constructor.
		/// </summary>
		private readonly Dictionary<CompositeID, string[]> _propertyNamesById;
		/// <summary>
		/// Commands keyed by control id, handed to KeyboardManager so shortcuts run the same
		/// command instances as the buttons.
		/// </summary>
		private readonly Dictionary<CompositeID, ICommand> _commandsById;
		private readonly ClientVisualState _clientVisualState;
		private readonly OxyfuelPresetViewModel _presetViewModel;
		private readonly PmControls _pmControls;
		private OxyPreset _selectedPresetOnMainWindow;
		/// <summary>
		/// Non-null while the simulation settings window is open; ShowThcSimulationWindow uses it
		/// to refuse a second window.
		/// </summary>
		private SimulationSettingsWindow _simulationSettingsWindow;
		private bool _isThcSimulationWindowOpen;
		private ICommand _openLibraryCommand;
		private ICommand _saveToCurrentPresetCommand;
		private ICommand _saveAsNewPresetCommand;
		private ICommand _setSimulationCommand;
		private ICommand _showThcSimulationWindowCommand;
		private ICommand _setMarkingCommand;

		public event EventHandler<CommandType> ControlActionDone;
		/// <summary>
		/// Created once in the constructor, so every read returns the same delegate instance.
		/// </summary>
		public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; }

		public EventHandler SelectedPresetChangedHandler { get; }

		public EventHandler PresetLibraryImportedHandler { get; }

		public ICommand OpenLibraryCommand
		{
			// Commands are created lazily and cached, so CreateCommandsMap and the view receive
			// identical instances.
			get { return _openLibraryCommand ?? (_openLibraryCommand = new RelayCommand(OpenLibrary)); }
		}

		public ICommand SaveToCurrentPresetCommand
		{
			// CanSaveToCurrentPreset serves as CanExecute, so this command is disabled while no
			// preset is selected.
			get { return _saveToCurrentPresetCommand ?? (_saveToCurrentPresetCommand = new RelayCommand(SaveToCurrentPreset, CanSaveToCurrentPreset)); }
		}

		public ICommand SaveAsNewPresetCommand
		{
			get { return _saveAsNewPresetCommand ?? (_saveAsNewPresetCommand = new RelayCommand(SaveAsNewPreset)); }
		}

		public ICommand SetSimulationCommand
		{
			get { return _setSimulationCommand ?? (_setSimulationCommand = new RelayCommand(SetSimulation)); }
		}

		public ICommand ShowThcSimulationWindowCommand
		{
			get { return _showThcSimulationWindowCommand ?? (_showThcSimulationWindowCommand = new RelayCommand<FrameworkElement>(ShowThcSimulationWindow)); }
		}

		public ICommand SetMarkingCommand
		{
			get { return _setMarkingCommand ?? (_setMarkingCommand = new RelayCommand(SetMarking)); }
		}

		public OxyPreset SelectedPresetOnMainWindow
		{
			get { return _selectedPresetOnMainWindow; }
			set
			{
				_selectedPresetOnMainWindow = value;
				RaisePropertyChanged(nameof(SelectedPresetOnMainWindow));
				// Pushes the choice into the preset view model and runs its select command;
				// OnSelectedPresetChanged writes the field directly instead of using this setter.
				SelectPreset();
			}
		}

		public ObservableSortedList<OxyPreset> PresetsListOnMainWindow
		{
			get { return _presetViewModel.PresetsList; }
		}

		public bool BtnSetSimulationEnabled
		{
			get { return _pmControls.IsEnabled(PMID.BtnSetSimulationActiveID); }
		}

		public bool BtnSetSimulationState
		{
			get { return _pmControls.IsActive(PMID.BtnSetSimulationActiveID); }
			// Writes from the view are discarded; the state comes only from PmControls and is
			// refreshed through OnControlsUpdated.
			set { }
		}

		public bool IsThcSimulationWindowOpen
		{
			get { return _isThcSimulationWindowOpen; }
			set
			{
				if (_isThcSimulationWindowOpen == value)
					return;
				_isThcSimulationWindowOpen = value;
				RaisePropertyChanged(nameof(IsThcSimulationWindowOpen));
			}
		}

		public double ThcSimulationFeed
		{
			get { return _pmControls.GetValue(PMID.THCSimulationFeedID); }
			set
			{
				// An action is raised only if the new value differs by more than
				// SharedConstants.DoubleValueDifference, so tiny differences are not re-sent;
				// nothing is stored here and the getter keeps reading PmControls.
				if (Math.Abs(_pmControls.GetValue(PMID.THCSimulationFeedID) - value) > SharedConstants.DoubleValueDifference)
				{
					ControlActionDone.Raise(this, new CommandType(new ControlAction(PMID.THCSimulationFeedID, value, "", CMDModifiers.None)));
				}
			}
		}

		public double ThcSimulationHeight
		{
			get { return _pmControls.GetValue(PMID.THCSimulationHeightID); }
			set
			{
				if (Math.Abs(_pmControls.GetValue(PMID.THCSimulationHeightID) - value) > SharedConstants.DoubleValueDifference)
				{
					ControlActionDone.Raise(this, new CommandType(new ControlAction(PMID.THCSimulationHeightID, value, "", CMDModifiers.None)));
				}
			}
		}

		public bool BtnSetSimulationMarkingEnabled
		{
			get { return _pmControls.IsEnabled(PMID.BtnSetSimulationMarkingId); }
		}

		public bool BtnSetSimulationMarkingState
		{
			get { return _pmControls.IsActive(PMID.BtnSetSimulationMarkingId); }
			set { }
		}

		public OxyMainWindowViewModel()
		{
			Initialize();

			// The designer stops here, leaving the readonly service fields and maps null.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;

			_clientVisualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
			_presetViewModel = SimpleIoc.Default.GetInstance<OxyfuelPresetViewModel>();
			_pmControls = SimpleIoc.Default.GetInstance<PmControls>();

			SelectedPresetChangedHandler = new EventHandler(OnSelectedPresetChanged);
			PresetLibraryImportedHandler = new EventHandler(OnPresetLibraryImported);
			ControlsUpdatedEventHandler = new EventHandler<EventArgs<HashSet<CompositeID>>>(OnControlsUpdated);

			// Handlers are attached before InitializeViewModel, so events it raises are already
			// observed here.
			_presetViewModel.SelectedPresetChanged += SelectedPresetChangedHandler;
			_presetViewModel.PresetLibraryImported += PresetLibraryImportedHandler;
			_presetViewModel.InitializeViewModel();

			_propertyNamesById = CreatePropertyNamesMap();
			_commandsById = CreateCommandsMap();

			SimpleIoc.Default.GetInstance<KeyboardManager>().RegisterAllCommands(_commandsById);
		}

		private Dictionary<CompositeID, string[]> CreatePropertyNamesMap()
		{
			// Throws on a second call; the constructor calls it while the field is still null.
			if (_propertyNamesById != null)
				throw new InvalidOperationException(string.Format("{0} is already initialized.", nameof(_propertyNamesById)));

			var map = new Dictionary<CompositeID, string[]>();
			map.Add(PMID.THCSimulationFeedID, new[] { nameof(ThcSimulationFeed) });
			map.Add(PMID.THCSimulationHeightID, new[] { nameof(ThcSimulationHeight) });
			// A button id refreshes both its enabled flag and its active state.
			map.Add(PMID.BtnSetSimulationActiveID, new[] { nameof(BtnSetSimulationEnabled), nameof(BtnSetSimulationState) });
			map.Add(PMID.BtnSetSimulationMarkingId, new[] { nameof(BtnSetSimulationMarkingEnabled), nameof(BtnSetSimulationMarkingState) });
			return map;
		}

		private Dictionary<CompositeID, ICommand> CreateCommandsMap()
		{
			if (_commandsById != null)
				throw new InvalidOperationException(string.Format("{0} is already initialized.", nameof(_commandsById)));

			return new Dictionary<CompositeID, ICommand>
			{
				{ PMID.BtnSetSimulationActiveID, SetSimulationCommand },
				{ PMID.BtnSetSimulationMarkingId, SetMarkingCommand }
			};
		}

		private void OpenLibrary()
		{
			Window mainWindow = Application.Current.MainWindow;
			var libraryWindow = new PresetLibraryWindow
			{
				Owner = mainWindow,
				ShowInTaskbar = false,
				WindowStartupLocation = WindowStartupLocation.Manual
			};

			WindowInfo windowInfo = mainWindow.GetWindowInfo();
			double dpiScaleX = _clientVisualState.DpiScaleX;
			double dpiScaleY = _clientVisualState.DpiScaleY;

			// Size is the main window rectangle times a multiplier and the DPI scale, capped at
			// the offered size scaled the same way; for example a height of 1000 with multiplier
			// 0.8 and scale 1.25 gives 1000, and an offered height of 700 caps it at 875.
			double height = windowInfo.rcWindow.Height * PMConstants.SettingsWindowHeightMult * dpiScaleY;
			double width = windowInfo.rcWindow.Width * PMConstants.SettingsWindowWidthMult * dpiScaleX;

			if (height > PMConstants.OfferedSettingsWindowHeight * dpiScaleY)
				height = PMConstants.OfferedSettingsWindowHeight * dpiScaleY;
			// Equal minimum and maximum fix the window at this size.
			libraryWindow.MinHeight = height;
			libraryWindow.MaxHeight = height;

			if (width > PMConstants.OfferedSettingsWindowWidth * dpiScaleX)
				width = PMConstants.OfferedSettingsWindowWidth * dpiScaleX;
			libraryWindow.MinWidth = width;
			libraryWindow.MaxWidth = width;

			// Adds half the gap between the scaled main window width and the library width to the
			// main window's left edge to centre it; Top does the same vertically.
			libraryWindow.Left = windowInfo.rcWindow.Left + (windowInfo.rcWindow.Width * dpiScaleX - libraryWindow.MinWidth) / 2d;
			libraryWindow.Top = windowInfo.rcWindow.Top + (windowInfo.rcWindow.Height * dpiScaleY - libraryWindow.MinHeight) / 2d;

			// Modal: blocks until the library window closes.
			libraryWindow.ShowDialog();
		}

		private void SaveToCurrentPreset()
		{
			// The flag passed to AddPreset is the only difference from SaveAsNewPreset.
			_presetViewModel?.AddPreset(false);
		}

		private void SaveAsNewPreset()
		{
			_presetViewModel?.AddPreset(true);
		}

		private void SetSimulation()
		{
			// Returns without effect while the control reports disabled, for shortcuts as well as
			// buttons.
			if (!BtnSetSimulationEnabled)
				return;

			// The value is set locally and the state notified before the action is published, so
			// the button shows as active at once.
			_pmControls.SetValue(PMID.BtnSetSimulationActiveID, 1d);
			RaisePropertyChanged(nameof(BtnSetSimulationState));
			ControlActionDone.Raise(this, new CommandType(new ControlAction(PMID.BtnSetSimulationActiveID, 1d, "", CMDModifiers.None)));
		}

		private void ShowThcSimulationWindow(FrameworkElement targetElement)
		{
			// Only one settings window at a time.
			if (_simulationSettingsWindow != null)
				return;

			_simulationSettingsWindow = new SimulationSettingsWindow { Owner = Application.Current.MainWindow };
			// The closed handler and the open flag are set before Show.
			_simulationSettingsWindow.Closed += OnThcSimulationWindowClosed;
			IsThcSimulationWindowOpen = true;
			_simulationSettingsWindow.Show();

			// Without a target element the window is shown without configuring its behaviors.
			if (targetElement == null)
				return;

			// Each behavior is configured only if attached to the window.
			var repositionBehavior = Interaction.GetBehaviors(_simulationSettingsWindow).OfType<AutoRepositionWindowBehavior>().FirstOrDefault();
			if (repositionBehavior != null)
				repositionBehavior.TargetElement = targetElement;

			var closeBehavior = Interaction.GetBehaviors(_simulationSettingsWindow).OfType<CloseWindowWhenClickOutsideRenderingBehavior>().FirstOrDefault();
			// The opening element becomes the close behavior's DeadZone.
			if (closeBehavior != null)
				closeBehavior.DeadZone = targetElement;
		}

		private void SetMarking()
		{
			if (!BtnSetSimulationMarkingEnabled)
				return;

			_pmControls.SetValue(PMID.BtnSetSimulationMarkingId, 1d);
			RaisePropertyChanged(nameof(BtnSetSimulationMarkingState));
			ControlActionDone.Raise(this, new CommandType(new ControlAction(PMID.BtnSetSimulationMarkingId, 1d, "", CMDModifiers.None)));
		}

		private void OnSelectedPresetChanged(object sender, EventArgs e)
		{
			// Writes the field instead of the property, so SelectPreset is not run again for a
			// change that came from the preset view model.
			_selectedPresetOnMainWindow = _presetViewModel.SelectedPreset;
			RaisePropertyChanged(nameof(SelectedPresetOnMainWindow));
		}

		private void OnPresetLibraryImported(object sender, EventArgs e)
		{
			// The list belongs to the preset view model; notifying makes bindings re-read it after
			// an import.
			RaisePropertyChanged(nameof(PresetsListOnMainWindow));
		}

		private void SelectPreset()
		{
			_presetViewModel.SelectedPreset = _selectedPresetOnMainWindow;
			_presetViewModel.SelectCommand.Execute(null);
		}

		private void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e)
		{
			// Only mapped ids are checked, so other ids in e.Data are ignored; a set holding
			// THCSimulationHeightID and BtnSetSimulationActiveID raises three notifications.
			foreach (CompositeID id in _propertyNamesById.Keys)
			{
				if (e.Data.Contains(id))
				{
					for (int i = 0; i < _propertyNamesById[id].Length; i++)
					{
						RaisePropertyChanged(_propertyNamesById[id][i]);
					}
				}
			}
		}

		private bool CanSaveToCurrentPreset()
		{
			// A null selection disables SaveToCurrentPresetCommand.
			return _selectedPresetOnMainWindow != null;
		}
	}
}
