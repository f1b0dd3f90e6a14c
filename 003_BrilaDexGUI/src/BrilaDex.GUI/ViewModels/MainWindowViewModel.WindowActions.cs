/*
 * Handles the main window's lifecycle and its window-level commands. MainWindowLoaded hooks up the
 * resize timer, records the default focus target and fills the keyboard manager's key collections.
 * ResizingEnded and ClearResizeElement are a pair that share _lastFocusedElement,
 * _state.ControlInput and the key collections: the first saves focus and clears the keys, and the
 * second restores both. ChangeVisualState copies a plugin's state into its PluginsInfo entry. The
 * Open… commands build child windows, most of them modal and owned by the main window.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Views;
using System.Windows.Interop;
using System.Linq;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Shared.Models;
using Newtonsoft.Json;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Shared.Enumerations;
using OxyPlot;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Windows.Interactivity;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;

namespace BrilaDex.GUI.ViewModels
{
	public partial class MainWindowViewModel : ViewModelBase, IControlsUpdatedEventSubscriber, IControlActionEventPublisher
	{
		#region events

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChangeVisualState(IPluginContext pluginContext, PluginActualState state)
		{
			// A null context or missing list is logged at Info level and ignored. Null list
			// entries are logged and skipped.
			if (pluginContext == null)
			{
				PMExceptionHandler.ExceptionHandler(GUIResx.GetString("Resources.Exception.MainWindowVM.ChangePluginsState.pluginInfo"), PMExceptionHandler.Level.Info);
				return;
			}

			if (PluginsInfo == null)
			{
				PMExceptionHandler.ExceptionHandler(GUIResx.GetString("Resources.Exception.MainWindowVM.ChangePluginsState.Info"), PMExceptionHandler.Level.Info);
				return;
			}

			foreach (var pi in PluginsInfo)
			{
				if (pi == null)
				{
					PMExceptionHandler.ExceptionHandler(GUIResx.GetString("Resources.Exception.MainWindowVM.ChangePluginTheState.Info"), PMExceptionHandler.Level.Info);
					continue;
				}

				// Matching uses pluginContext.Equals, and the method returns after the first
				// match, so any later equal entries are left unchanged.
				if (!pluginContext.Equals(pi))
					continue;
				pi.ActualState = state;
				var savedState = pi.ActualState;

				// The switch reads the value back from the property, not the argument. Only
				// Activated and Deactivated change IsActive; any other state leaves it as it was.
				switch (savedState)
				{
					case PluginActualState.Activated:
						pi.IsActive = true;
						break;
					case PluginActualState.Deactivated:
						pi.IsActive = false;
						break;
				}

				// The enum's zero value counts as inactive together with Deactivated and Failed.
				// Every other state sets IsReallyActive to true.
				if (pi.ActualState == PluginActualState.Deactivated || pi.ActualState == default(PluginActualState) || pi.ActualState == PluginActualState.Failed)
				{
					pi.IsReallyActive = false;
					return;
				}

				pi.IsReallyActive = true;
				return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MainWindowLoaded(RoutedEventArgs args)
		{
			PMExceptionHandler.ExceptionHandler(GUIResx.GetString("Resources.Exception.MainWindowVM.MainWindowLoaded"), PMExceptionHandler.Level.Debug);

			// These handlers are added again on each call, so this should run once per window
			// load.
			Application.Current.MainWindow.SizeChanged += StartResizeTimer;
			_resizeTimer.Tick += OnResizeTimerTick;

			// args.Source must be the Window, because window is dereferenced without a check.
			var window = args.Source as Window;
			var fe = window.GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;
			// ClearResizeElement falls back to this element, so it must be set here before any
			// resize ends.
			_defaultFocusedElement = fe;

			_state.UpdateWindowVisualState(Application.Current.MainWindow);

			_keyboardManager.FillKeyCollections();

			window.Activate();
			// Turning Topmost on and then off raises the window above other windows without
			// leaving it pinned on top.
			window.Topmost = true;
			window.Topmost = false;
			window.Focus();

			if (!_controls.ClientSettings.System.AutoUpdateOff)
				OnUpdateRequested(false);

			UpdatePinState(PinStateUpdated.None);

			PMExceptionHandler.ExceptionHandler(GUIResx.GetString("Resources.Exception.MainWindowVM.MainWindowLoaded.Completed"), PMExceptionHandler.Level.Debug);
		}

		#region opened windows

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChangeFocusAtOpeningChildWindow(FrameworkElement element)
		{
			// The logs window is created only once; later calls return early and do not retarget
			// its behaviors.
			if (_serverLogsWindow != null)
				return;

			_serverLogsWindow = new ServerLogsWindow()
			{
				Owner = Application.Current.MainWindow
			};

			// With a null element the window still exists, but its behaviors keep their old
			// targets.
			if (element == null)
				return;

			// Each behavior is looked up by type among the attached behaviors, and a missing one
			// is skipped.
			var behavior = Interaction.GetBehaviors(_serverLogsWindow).OfType<AutoRepositionWindowBehavior>().FirstOrDefault();

			if (behavior != null)
				behavior.Target = element;

			var closeBehavior = Interaction.GetBehaviors(_serverLogsWindow).OfType<CloseWindowWhenClickOutsideRenderingBehavior>().FirstOrDefault();

			if (closeBehavior != null)
				closeBehavior.Target = element;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateFocus(FrameworkElement element)
		{
			if (element != null && element.Focusable)
				element.Focus();
		}

		#endregion

		#endregion

		#region event raising

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearResizeElement()
		{
			_state.ControlInput = false;

			_keyboardManager.FillKeyCollections();

			// This undoes ResizingEnded. When no element was saved, focus goes to the default
			// element captured in MainWindowLoaded.
			if (_lastFocusedElement == null)
			{
				_defaultFocusedElement.Focus();
				return;
			}

			// Only a synthetic GotFocus is raised, so keyboard focus itself is not moved. Clearing
			// the field keeps the next call from replaying this element.
			_lastFocusedElement.RaiseEvent(new RoutedEventArgs(UIElement.GotFocusEvent));
			_lastFocusedElement = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResizingEnded()
		{
			// The focused element is saved and sent a synthetic LostFocus while ControlInput is on
			// and the key collections are empty.
			_lastFocusedElement = FocusManager.GetFocusedElement(Application.Current.MainWindow);
			if (_lastFocusedElement != null)
				_lastFocusedElement.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));

			_state.ControlInput = true;

			_keyboardManager.ClearKeyCollections();
		}

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshGraphsCommand()
		{
			RefreshGraphs();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenAboutCommand()
		{
			var mainWnd = (MainWindow)Application.Current.MainWindow;
			var w = new AboutView();
			w.Owner = mainWnd;
			w.ShowInTaskbar = false;
			var info = OsInterop.GetWindowInfo(mainWnd);
			w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			// У окна "О программе" должны корректно отображаться текст и лого при любых размерах окна и разрешениях
			// Высота окна "О программе" подбирается такой, что при любом размере программы и любом DPI лого полностью помещается в окно
			w.Height = info.rcWindow.Height * PMConstants.AboutWindowHeightMultiplier;
			// Because the maximums equal the starting size, the dialog cannot grow past it.
			w.MaxHeight = info.rcWindow.Height * PMConstants.AboutWindowHeightMultiplier;
			// Ширина окна "О программе" подбирается такой, что при любом размере программы и любом DPI текст нормально заполняет область под лого
			w.Width = w.Height * PMConstants.AboutWindowWidthMultiplier;
			w.MaxWidth = w.Height * PMConstants.AboutWindowWidthMultiplier;
			w.ShowDialog();
		}

		// Отображение настроек цветов графика
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenSetupColorsCommand()
		{
			var w = new Views.ChildWindows.ColorSetupWindow();
			// SimpleIoc returns its cached instance here, so colour settings persist between
			// openings. The window is modeless and nothing stops several copies from opening.
			w.DataContext = SimpleIoc.Default.GetInstance<ColorSetupViewModel>();
			w.ShowInTaskbar = true;
			w.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			w.Show();
		}

		// Отображение окна отправки репорта
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenBugReportCommand()
		{

			var dialog = new BrilaDex.GUI.Views.BugReportView()
			{
				Owner = Application.Current.MainWindow,
				ShowInTaskbar = false,
				DataContext = new BugReportViewModel()
			};

			// The flag is true only while the modal dialog blocks inside ShowDialog.
			_state.ChildWindowOpened = true;
			dialog.ShowDialog();
			_state.ChildWindowOpened = false;
		}

		// Отображение окна-выбирателя плагинов
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenPluginsSelectCommand()
		{
			// The registration lasts only while the dialog is open, and it is removed after the
			// dialog closes. The dialog itself binds to this view model, not to the registered
			// one.
			if (!SimpleIoc.Default.IsRegistered<PluginControlViewModel>())
				SimpleIoc.Default.Register<PluginControlViewModel>();

			var mainWindow = (MainWindow)Application.Current.MainWindow;
			var vm = new PluginControlView()
			{
				Owner = mainWindow,
				ShowInTaskbar = false,
				DataContext = this
			};
			vm.ShowDialog();
			var result = vm.DialogResult;
			// DialogResult is a nullable bool, so only an explicit true applies the chosen states.
			// Cancelling or closing the window calls UpdatePluginsActivityState instead.
			if (result != null && result == true)
				ApplyPluginsState();
			else
				_pluginManager.UpdatePluginsActivityState();

			SimpleIoc.Default.Unregister<PluginControlViewModel>();
		}

		// Кнопка, перезагружающая все настройки и все соединения
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReloadSettingsCommand()
		{
			// The flag is set before the call. MainWindowLoaded calls OnUpdateRequested with false
			// and leaves the flag alone.
			IsUpdateRequested = true;
			OnUpdateRequested(true);

		}

		#region accessors for influence element highlight

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPreviewMouseDown(object element)
		{
			switch (element)
			{
				case TextBox textbox:
					// A textbox with the highlight behavior has it toggled at once. Otherwise
					// IsFocused is cleared through BeginInvoke, which runs after the current
					// mouse-down handling finishes. Elements of other types are ignored.
					if (HasHighlightBehavior(textbox))
					{
						UnsafeToggleBehavior(textbox);
						return;
					}
					Application.Current.Dispatcher.BeginInvoke(new Action(() => HighlightBorderBehavior.SetIsFocused(textbox, false)));
					return;
				case PasswordBox box:
					if (HasHighlightBehavior(box))
					{
						UnsafeToggleBehavior(box);
						return;
					}
					Application.Current.Dispatcher.BeginInvoke(new Action(() => HighlightBorderBehavior.SetIsFocused(box, false)));
					return;
				default:
					return;
			}
		}

		#endregion
		#region Convinience

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UnsafeToggleBehavior(DependencyObject e)
		{
			// The initial false is always overwritten by the out parameter. ResetBehavior runs
			// only when ToggleBehavior reports false.
			bool state = false;
			ToggleBehavior(e, out state);
			if (!state)
				ResetBehavior(e, out state);
		}

		#endregion
	}
}
