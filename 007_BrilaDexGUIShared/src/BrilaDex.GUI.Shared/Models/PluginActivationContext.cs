/*
 * Serializable holder of an activation flag, a plugin context and its activation arguments, all
 * freely settable.
 */
using System;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    [Serializable]
    public class PluginActivationContext
    {
        public bool Activated { get; set; }
        public IPluginContext Plugin { get; set; }
        public Object[] ActivationArgs { get; set; }
    }
}
