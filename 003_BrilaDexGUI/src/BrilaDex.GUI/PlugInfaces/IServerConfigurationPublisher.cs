/*
 * Declares one event, NotificationSent, whose arguments wrap a single string value.
 */
using System;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.PlugInfaces
{
    internal interface IServerConfigurationPublisher
    {
        event EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<string>> NotificationSent;
    }
}
