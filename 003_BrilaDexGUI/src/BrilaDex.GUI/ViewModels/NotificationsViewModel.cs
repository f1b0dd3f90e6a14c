/*
 * Shows notifications in one window that belongs to the main window. The first notification added
 * is stored, and each later one only replaces the stored entry's message. On the first add, this
 * view model builds a NotificationsView bound to itself and opens it. When the list becomes empty,
 * the window is closed and released. Entries are removed by calling RemoveNotification directly,
 * or when the view reports an element whose height fell to zero. The Notifications collection must
 * be set before AddNotification is called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Views;

namespace BrilaDex.GUI.ViewModels
{
    public partial class NotificationsViewModel : ViewModelBase
    {
        #region Private Fields

        NotificationsView _view;
        int _id;
        ObservableCollection<Notification> notifications;
        ICommand _SizeChangedCommand;
        ICommand _notificationClickCommand;
        bool isVisible;

        #endregion // Private Fields

        #region Public Properties

        public ObservableCollection<Notification> Notifications
        {
            get { 
                return notifications; }
            set { notifications = value; RaisePropertyChanged("Notifications"); }
        }

        public ICommand SizeChangedCommand
        {
            get
            {
                return _SizeChangedCommand ?? (_SizeChangedCommand = new RelayCommand<SizeChangedEventArgs>(SizeChanged));
            }
        }

        public ICommand NotificationClickCommand
        {
            get
            {
                return _notificationClickCommand ?? (_notificationClickCommand = new RelayCommand<Button>(NotificationClick));
            }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                // Setting the same value returns early, so no PropertyChanged event is raised.
                if (value != isVisible)
                    isVisible = value;
                else
                    return;
                RaisePropertyChanged("IsVisible");
            }
        }

        #endregion // Public Properties

        #region Public Methods

        public void AddNotification(Notification notification)
        {
            // The Id is incremented even when the entry is not stored. For example, a second
            // notification gets Id 1, but only its message is copied into the entry with Id 0.
            notification.Id = _id++;

            if (Notifications.Count > 0)
                Notifications[0].Message = notification.Message;
            else
                Notifications.Add(notification);

            // The IsVisible check means a window is opened only when none is showing yet.
            if (Notifications.Count > 0 && !IsVisible)
            {
                showAllNotificationsWindow();
                IsVisible = true;
            }
        }

        /// <summary>
        /// The null check on _view stops a second window from being created if this is called
        /// again.
        /// </summary>
        private void showAllNotificationsWindow()
        {
            if (_view == null)
            {
                _view = new NotificationsView();
                _view.Owner = (Window)Application.Current.MainWindow;
                _view.DataContext = this;
                _view.Show();
            }
        }

        private void hideAllNotificationsWindows()
        {
            if (_view != null)
            {
                // Clearing DataContext and _view lets the next AddNotification build a fresh
                // window.
                _view.Close();
                _view.DataContext = null;
                _view = null;
            }
        }

        public void RemoveNotification(Notification notification)
        {
            if (Notifications.Contains(notification))
                Notifications.Remove(notification);

            if (Notifications.Count < 1)
            {
                IsVisible = false;
                hideAllNotificationsWindows();
            }
        }
        #endregion // Public Methods

        #region Commands
        private void SizeChanged(SizeChangedEventArgs e)
        {
            // A height of zero marks a collapsed element. Its Grid Tag must parse to an Id that is
            // in the list, or int.Parse or First throws.
            if (e.NewSize.Height == 0)
                RemoveNotification(Notifications.First(n => n.Id == int.Parse((e.Source as Grid).Tag.ToString())));
        }
        #endregion

        #region Click Commands

        private void NotificationClick(Button element)
        {
            // Raises the button's own Click event, then sets IsLogsWindowOpen on the
            // MainWindowViewModel taken from SimpleIoc.
            element.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            SimpleIoc.Default.GetInstance<MainWindowViewModel>().IsLogsWindowOpen = true;
        }

        #endregion // Click Commands
    }
}
