/*
 * Carries one plugin manager event: its type, the plugin context it concerns and an untyped
 * payload, all of which can be replaced after construction.
 */
using System;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Shared.Abstract;

namespace BrilaDex.GUI.Models
{
    public class PluginManagerEventContext
    {
        private IPluginContext _source;
        private PluginManagerEventType _type;
        private object _payload;

        public IPluginContext Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public object Payload
        {
            get { return _payload; }
            set { _payload = value; }
        }
        public PluginManagerEventType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Only the type is required; source and payload default to null, so consumers must handle
        /// null for both.
        /// </summary>
        public PluginManagerEventContext(PluginManagerEventType type, IPluginContext source = null, object payload = null)
        {
            this._source = source;
            this._type = type;
            this._payload = payload;
        }
    }
}
