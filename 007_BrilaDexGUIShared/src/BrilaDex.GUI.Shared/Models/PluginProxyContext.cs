/*
 * PluginProxy sets Path, passes this serializable object into a separate app domain, and reads
 * PluginsFound back.
 */
using System;
using System.Collections.Generic;
using BrilaDex.GUI.Shared.Abstract;

namespace BrilaDex.GUI.Shared.Models
{
    [Serializable]
    public class PluginProxyContext
    {
        public string Path { get; set; }
        public ICollection<IPluginContext> PluginsFound { get; set; }
    }
}
