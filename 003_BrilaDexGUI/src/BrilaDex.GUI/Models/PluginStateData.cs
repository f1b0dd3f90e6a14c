/*
 * Holds per-plugin runtime bookkeeping: the process that started the plugin, its callback, the
 * time of its last check-in, a restart counter, a pending available-controls request and the sets
 * of subscribed controls. Every member is a plain get/set property with no validation, so callers
 * keep these values consistent.
 */
using System;
using System.Collections.Generic;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Abstract;

using System.Diagnostics;

namespace BrilaDex.GUI.Models
{
    public class PluginStateData
    {
        private Process _starterProcess;
        private IPluginManagerCallback _callback;  
        /// <summary>
        /// Holds DateTime.MinValue until a value is assigned.
        /// </summary>
        private DateTime _lastCheckInTime;
        /// <summary>
        /// As a byte, the restart count can only range from 0 to 255.
        /// </summary>
        private byte _restartAttempts; 
        private PluginAvailableControlsRequest _requestAvailableControls;  
        /// <summary>
        /// A hash set keeps each CompositeID at most once, judged by CompositeID's equality, so
        /// adding the same control again leaves one entry.
        /// </summary>
        private HashSet<CompositeID> _subscribedControls;
        private HashSet<CompositeID> _subscribedStringControls;

        public HashSet<CompositeID> SubscribedStringControls
        {
            get { return _subscribedStringControls; }
            set { _subscribedStringControls = value; }
        }

        public HashSet<CompositeID> SubscribedControls
        {
            get { return _subscribedControls; }
            set { _subscribedControls = value; }
        }

        public PluginAvailableControlsRequest ControlsAvailableRequested
        {
            get { return _requestAvailableControls; }
            set { _requestAvailableControls = value; }
        }

        public byte RestartAttempts
        {
            get { return _restartAttempts; }
            set { _restartAttempts = value; }
        }

        public DateTime LastCheckInTime
        {
            get { return _lastCheckInTime; }
            set { _lastCheckInTime = value; }
        }

        public IPluginManagerCallback ServiceCallback
        {
            get { return _callback; }
            set { _callback = value; }
        }

        public Process StarterProcess
        {
            get { return _starterProcess; }
            set { _starterProcess = value; }
        }

        public PluginStateData()
		{
			// Only SubscribedControls starts as an empty set here; SubscribedStringControls stays
			// null until assigned.
			SubscribedControls = new HashSet<CompositeID>();
		}
    }
}
