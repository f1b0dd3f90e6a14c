/*
 * Exposes a ready handler delegate, through a getter, that takes a HashSet of CompositeID values.
 */
using System;
using System.Collections.Generic;
using BrilaDex.GUI.Shared.Models;


namespace BrilaDex.GUI.Abstract
{
    public interface IControlsUpdatedEventSubscriber
    {
        EventHandler<BrilaDex.GUI.Shared.Models.EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; } 
    }
}
