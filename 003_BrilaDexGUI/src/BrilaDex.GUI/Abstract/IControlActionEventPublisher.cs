/*
 * Exposes one event whose arguments carry a ControlAction, for subscribers to handle.
 */
using System;
using BrilaDex.GUI.Shared.Models;


namespace BrilaDex.GUI.Abstract
{
    public interface IControlActionEventPublisher
    {        
        event EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<ControlAction>> ControlActionDone;
    }
}
