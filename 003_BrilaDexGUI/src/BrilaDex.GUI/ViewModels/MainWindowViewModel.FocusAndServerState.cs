/*
 * Handles keyboard focus for text input and reacts to server status and pin-state events in the
 * main window's view model. Gaining focus in a text or password box switches the view model into
 * typing mode and clears the keyboard manager's key collections. Losing focus first commits the
 * bound value, then leaves typing mode and refills the collections. Both skip the mode switch
 * while a child window is open. A server status event either opens the update dialog on the UI
 * dispatcher or reports an error for a pending update request. Pin-state events rebuild the
 * grouped collection views named by their flags.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.XmlConfiguration;

namespace BrilaDex.GUI.ViewModels
{
    public partial class MainWindowViewModel : ViewModelBase, IControlsUpdatedEventSubscriber, IControlActionEventPublisher
    {
        /// <summary>
        /// Busy counts only while connected to the local server, so a busy flag left over from a
        /// disconnected server never triggers the confirmation prompt in ShowUpdateMessageBox.
        /// </summary>
        private bool LocalServerIsBusy
        {
            get
            {
                return _state.ConnectedToLocalServer && _state.ServerIsBusy;
            }
        }

        /// <summary>
        /// Climbs to the nearest ContentControl ancestor and focuses the element stored in its
        /// FocusedElementOnEnter attached property. If that control has none, the search repeats
        /// from the control itself, moving outward. cancelStatus becomes true as soon as an element
        /// receives focus, and false when no ancestor ContentControl is left.
        /// </summary>
        private void OnChildSet(DependencyObject parent, out bool cancelStatus)
        {
            ContentControl childControl = HelperMethods.FindVisualParent<ContentControl>(parent);

            if (childControl == null)
            {
                cancelStatus = false;

                return;
            }

            FrameworkElement childElement = childControl.GetValue(AttachedProperties.FocusedElementOnEnterProperty) as FrameworkElement;

            if (childElement != null)
            {
                childElement.Focus();

                cancelStatus = true;

                return;
            }

            OnChildSet(childControl, out cancelStatus);
        }

        /// <summary>
        /// Same outward search as OnChildSet, but it reads DefaultFocusedElement. The setter of the
        /// attached property therefore decides where focus falls back when a child is removed.
        /// </summary>
        private void OnChildRemoved(DependencyObject parent, out bool cancelStatus)
        {
            ContentControl childControl = HelperMethods.FindVisualParent<ContentControl>(parent);

            if (childControl == null)
            {
                cancelStatus = false;

                return;
            }

            FrameworkElement childElement = childControl.GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;

            if (childElement != null)
            {
                childElement.Focus();

                cancelStatus = true;

                return;
            }

            OnChildRemoved(childControl, out cancelStatus);
        }

        /// <summary>
        /// Returns true for a TextBox bound on Text, or a PasswordBox bound through the
        /// PasswordHelper attached Password property. Any other object, or an unbound box, gives
        /// false.
        /// </summary>
        private static bool IsPasswordBoundControl(object o)
        {
            if (o is TextBox)
            {
                BindingExpression boxTextBinding = (BindingExpression)((Control)o).GetBindingExpression(TextBox.TextProperty);
                return boxTextBinding != null;
            }
            else if (o is PasswordBox)
            {
                BindingExpression passwordBoxTextBinding = (BindingExpression)((Control)o).GetBindingExpression(
                                                                                  PasswordHelper.PasswordProperty);
                return passwordBoxTextBinding != null;
            }
            else 
                return false;
        }

        private void OnGotFocus(RoutedEventArgs e)
        {
            // Only a text field takes the keys from the shortcuts (mainBackground itself is focused before a shortcut).
            if (!(e.OriginalSource is TextBox) && !(e.OriginalSource is PasswordBox))
                return;

            // With a child window open, typing mode and the key collections are left as they are,
            // so the main window's shortcut state is not disturbed.
            if (_state.ChildWindowOpened)
                return;

            // Clearing the key collections while ControlInput is set keeps typed characters from
            // firing shortcuts. OnLostFocus restores them.
            _state.ControlInput = true;

            _keyboardManager.ClearKeyCollections();
        }

        /// <summary>
        /// The binding is committed before the child-window check, so a value typed into a box is
        /// written to its source even when a child window is open. Only the shortcut restoration is
        /// skipped in that case.
        /// </summary>
        private void OnLostFocus(RoutedEventArgs e)
        {
            TextBox box = null;
            PasswordBox passwordBox = null;

            BindingExpression boundExpression = null;
            BindingExpression boundPasswordExpression = null;

            if (e.OriginalSource is TextBox)
            {
                box = (TextBox)e.OriginalSource;

                if (IsPasswordBoundControl(box))
                {
                    boundExpression = box.GetBindingExpression(TextBox.TextProperty);

                    if (boundExpression == null)
                    {
                        return;
                    }

                    // Pushes the box's current text into the bound property at the moment focus
                    // leaves.
                    boundExpression.UpdateSource();
                }
            }
            else if (e.OriginalSource is PasswordBox)
            {
                passwordBox = (PasswordBox)e.OriginalSource;

                if (IsPasswordBoundControl(passwordBox))
                {
                    boundPasswordExpression = passwordBox.GetBindingExpression(PasswordHelper.PasswordProperty);

                    if (boundPasswordExpression == null)
                    {
                        return;
                    }

                    boundPasswordExpression.UpdateSource();
                }
            }

            // Mirrors OnGotFocus: with a child window open, typing mode stays set and the shortcut
            // keys remain cleared.
            if (_state.ChildWindowOpened)
            {
                return;
            }

            _state.ControlInput = false;

            // Restores the shortcut key collections that OnGotFocus cleared.
            _keyboardManager.FillKeyCollections();
        }

        /// <summary>
        /// Works in the opposite direction from OnLostFocus. UpdateTarget reloads a bound TextBox
        /// or PasswordBox from its source property, discarding any uncommitted edit. Unbound boxes
        /// and other objects are ignored.
        /// </summary>
        private static void HandleSelectAll(object o)
        {
            BindingExpression boxTextBinding = null;
            BindingExpression passwordBoxTextBinding = null;

            if (o is TextBox)
            {
                boxTextBinding = (BindingExpression)((TextBox)o).GetBindingExpression(TextBox.TextProperty);

                if (boxTextBinding != null)
                {
                    boxTextBinding.UpdateTarget();
                }
            }
            else if (o is PasswordBox)
            {
                passwordBoxTextBinding = (BindingExpression)((PasswordBox)o).GetBindingExpression(PasswordHelper.PasswordProperty);

                if (passwordBoxTextBinding != null)
                {
                    passwordBoxTextBinding.UpdateTarget();
                }
            }
        }

        /// <summary>
        /// A status whose software name matches PMConstants.SoftwareName opens the update dialog.
        /// Any other status shows an error only when an update was requested. A non-null status
        /// with another name reports that the local server could not be connected. A null status
        /// reports a server malfunction.
        /// </summary>
        private void OnServerConnectionStatusChanged(object sender, EventArgs<SoftwareInfo> e)
        {
            if (e.Data != null)
            {
                if (e.Data.Name.Equals(PMConstants.SoftwareName, StringComparison.OrdinalIgnoreCase))
                {
                    // Dispatcher.Invoke runs the dialog on the UI thread and blocks until
                    // ShowUpdateMessageBox returns, so the reset of IsUpdateRequested below
                    // happens after the dialog closes.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => 
                    {
                        ShowUpdateMessageBox(e.Data);
                    }));
                }
                else if (IsUpdateRequested) // In this case, none of the programs can be updated
                {
                    if (e.Data.Name.Equals(string.Empty))
                    {
                        HelperMethods.ShowMessageWindow(_currentLanguage["StatusMessageBox_LocalServerCouldntBeConnectedTitle"] as string,
                                                        _currentLanguage["StatusMessageBox_LocalServerCouldntBeConnectedMessage"] as string,
                                                        MessageButtons.Ok, MessageBoxImage.Error);
                    }
                    else
                    {
                        HelperMethods.ShowMessageWindow(_currentLanguage["StatusMessageBox_LocalServerCouldntBeConnectedTitle"] as string,
                                                        _currentLanguage["StatusMessageBox_LocalServerCouldntBeConnectedMessage"] as string,
                                                        MessageButtons.Ok, MessageBoxImage.Error);
                    }
                }
            }
            else if (IsUpdateRequested)
            {
                HelperMethods.ShowMessageWindow(_currentLanguage["StatusMessageBox_LocalServerMalfunctionedTitle"] as string,
                                                _currentLanguage["StatusMessageBox_LocalServerMalfunctionedMessage"] as string,
                                                MessageButtons.Ok, MessageBoxImage.Error);
            }

            // The request flag is cleared on every path, so one request produces at most one error
            // message from later status events.
            IsUpdateRequested = false;
        }

        private void OnPinStateChanged(object sender, EventArgs<PinStateUpdated> e)
        {
            RebuildCollections(e.Data);
        }

        /// <summary>
        /// Each flag set in the mask rebuilds only its own view. For example, InputPins | MotorPins
        /// rebuilds the input and motor views and leaves the outputs untouched.
        /// </summary>
        private void RebuildCollections(PinStateUpdated updatedPinTypeMask)
        {
            if (updatedPinTypeMask.HasFlag(PinStateUpdated.InputPins))
            {
                _groupedInputSignals = CollectionViewSource.GetDefaultView(InputSignals);
                // GetDefaultView returns the same view for the same collection instance. Clearing
                // first stops repeated rebuilds from stacking duplicate PinType groupings.
                _groupedInputSignals.GroupDescriptions.Clear();
                _groupedInputSignals.GroupDescriptions.Add(new PropertyGroupDescription("PinType"));
                // Both the raw collection and the grouped view are announced, so bindings to
                // either refresh.
                RaisePropertyChanged("InputSignals");
                RaisePropertyChanged("GroupedInputSignals");
            }

            if (updatedPinTypeMask.HasFlag(PinStateUpdated.OutputPins))
            {
                _groupedOutputSignals = CollectionViewSource.GetDefaultView(OutputSignals);
                _groupedOutputSignals.GroupDescriptions.Clear();
                _groupedOutputSignals.GroupDescriptions.Add(new PropertyGroupDescription("PinType"));
                RaisePropertyChanged("OutputSignals");
                RaisePropertyChanged("GroupedOutputSignals");
            }

            if (updatedPinTypeMask.HasFlag(PinStateUpdated.MotorPins))
            {
                _groupedAndSortedMotors = CollectionViewSource.GetDefaultView(MotorSignals);
                _groupedAndSortedMotors.GroupDescriptions.Clear();
                // Motors are grouped by Addr, while input and output pins are grouped by PinType.
                _groupedAndSortedMotors.GroupDescriptions.Add(new PropertyGroupDescription("Addr"));
                RaisePropertyChanged("MotorSignals");
                RaisePropertyChanged("GroupedAndSortedMotors");
            }
        }

        /// <summary>
        /// Shows the update dialog modally, owned by the main window. The IsRegistered check stops
        /// a second dialog from opening while one is already registered.
        /// </summary>
        private void ShowUpdateMessageBox(SoftwareInfo info)
        {
            if (GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.IsRegistered<UpdateAvailableViewModel>())
            {
                return;
            }

            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<UpdateAvailableViewModel>();

            var vm = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<UpdateAvailableViewModel>();

            UpdateAvailableView dvs = new UpdateAvailableView
            {
                Owner = Application.Current.MainWindow,
                DataContext = vm
            };

            dvs.ShowDialog();
            // Unregistering after the dialog closes allows a later status event to open the dialog
            // again.
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Unregister<UpdateAvailableViewModel>();

            // Client settings are saved whenever they are flagged as changed, whether the dialog
            // was confirmed or cancelled.
            if (_controls.ClientSettings.AreChanged)
            {
                _settings.SaveClientSettings(_controls.ClientSettings);
            }

            // A null or false result means the dialog was dismissed without confirming, so no
            // update is requested.
            bool? dialogResult = dvs.DialogResult;

            if (dialogResult.HasValue && dialogResult.Value)
            {
                bool shouldRequestUpdate;

                // When the local server is busy, the update proceeds only if the user answers Yes
                // to the warning.
                if (LocalServerIsBusy)
                {
                    shouldRequestUpdate = HelperMethods.ShowMessageWindow(_currentLanguage["StatusMessageBox_ServerIsBusyTitle"] as string,
                                                      _currentLanguage["StatusMessageBox_ServerIsBusyMessage"] as string,
                                                      MessageButtons.YesNo, MessageBoxImage.Error);
                }
                else
                    shouldRequestUpdate = true;

                if (shouldRequestUpdate)
                {
                    // When connected to the local server, an UpdateBoth control action is
                    // published to subscribers and then the update is confirmed with the
                    // both-argument. Without a connection, only the client is updated.
                    if (_state.ConnectedToLocalServer)
                    {
                        OnControlActionDone(new ControlAction(new CompositeID(ActionType.UpdateBoth), 1, ""));
                        OnUpdateConfirmed(PMConstants.StartArgValueBoth);
                    }
                    else
                    {
                        OnUpdateConfirmed(PMConstants.StartArgValueClient);
                    }
                }
            }
        }
    }
}
