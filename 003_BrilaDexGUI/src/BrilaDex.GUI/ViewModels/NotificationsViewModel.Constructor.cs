using System.Collections.ObjectModel;
using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.ViewModels
{
    public partial class NotificationsViewModel
    {
        /// <summary>
        /// Starts with no notification.
        /// </summary>
        public NotificationsViewModel()
        {
            notifications = new ObservableCollection<Notification>();
        }
    }
}
