/*
 * Exposes a machine tool's number, height and diameter and its LED tool-change state to data
 * binding, reading each value live from _controls on every get. _initailizePropertySubscription
 * maps each control ID to the property names that depend on it. When a controls-updated event
 * arrives, the handler raises PropertyChanged for the mapped properties whose IDs are in the
 * updated set, so bound views re-read them.
 */
using System;
using System.Collections.Generic;
using BrilaDex.GUI.Shared.Models;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using System.Windows.Controls;



namespace BrilaDex.GUI.ViewModels
{
    public partial class mToolInfoControlViewModel: ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        /// <summary>
        /// Keyed by control ID, each value lists the properties to notify when that control
        /// changes; filled by _initailizePropertySubscription and read by the update handler.
        /// </summary>
        Dictionary<CompositeID, string[]> id_individualPropertiesPair;
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler { get; private set; }


        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

        protected void OnControlActionDone(ControlAction action)
        {
            // Without this check, raising with no subscribers would throw NullReferenceException.
            if (ControlActionDone != null)
            {
                ControlActionDone(this, new EventArgs<ControlAction>(action));
            }
        }
        PmControls _controls;
        public string ToolNumber
        {
            get
            {
                // Not cached, so the view only sees a new value after a PropertyChanged for this
                // property.
                return _controls.GetValue(PMID.ToolNumberID).ToString();
            }
            set
            {
            }

        }
        public string ToolHeight
        {
            get
            {
                return _controls.GetValue(PMID.ToolHeightID).ToString();
            }
            set
            {
            }
        }
        public string ToolDiam
        {
            get
            {
                return _controls.GetValue(PMID.ToolDiamID).ToString();
            }
            set
            {
            }
        }

        public bool LedToolChange
        {
            get
            {
                return _controls.IsActive(PMID.LEDToolChangeID);
            }
            set
            {
            }
        }
        void _initailizePropertySubscription()
        {
            // This must run before any update arrives, because the handler iterates this
            // dictionary.
            id_individualPropertiesPair = new Dictionary<CompositeID, string[]>();
            id_individualPropertiesPair.Add(PMID.ToolNumberID, new string[] { "ToolNumber" });
            id_individualPropertiesPair.Add(PMID.ToolHeightID, new string[] { "ToolHeight" });
            id_individualPropertiesPair.Add(PMID.ToolDiamID, new string[] { "ToolDiam" });
            id_individualPropertiesPair.Add(PMID.LEDToolChangeID, new string[] { "LedToolChange" });
        }
        private void mHomeControlViewModel_ControlsUpdatedEventHandler(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            // For example, if e.Data holds ToolHeightID and an unmapped ID, only "ToolHeight" is
            // raised; unmapped IDs are ignored.
            foreach (var id in id_individualPropertiesPair.Keys)
            {
                if (e.Data.Contains(id))
                    foreach (var prop in id_individualPropertiesPair[id])
                        RaisePropertyChanged(prop);
            }
        }

    }

}
