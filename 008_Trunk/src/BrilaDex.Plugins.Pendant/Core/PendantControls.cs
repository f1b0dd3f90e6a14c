/*
 * Holds the pendant's live input state and the values mirrored from the host, in concurrent
 * dictionaries that other threads can read. Pendant axes and buttons are stored as floats keyed by
 * control. Host numeric and string values are keyed by composite ID and merged in by
 * UpdateSubscribedControls. When a host min or max limit arrives, a registered callback copies
 * both current limits into the range kept for the matching percent function, and
 * GetDefaultFunctionMinMaxValues hands that range out. Control slots, jog defaults and callbacks
 * are set up in Initialize, which the constructor skips in designer mode.
 */
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.GUI.Shared.Models;
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.Plugins.Pendant.Core
{
    public sealed class PendantControls
    {
        /// <summary>
        /// Only the twenty axes and twenty buttons added in Initialize are keys, and
        /// SetPendantControlValue never adds any, so the key set is fixed after construction.
        /// </summary>
        private ConcurrentDictionary<PendantControl, float> controls = new ConcurrentDictionary<PendantControl, float>();
        private ConcurrentDictionary<CompositeID, double> hostControlValues = new ConcurrentDictionary<CompositeID, double>();
        private ConcurrentDictionary<CompositeID, string> hostStringValues = new ConcurrentDictionary<CompositeID, string>();

        private PendantConfig _pendantSettings = new PendantConfig();
        public PendantConfig PendantSettings { get { return _pendantSettings; } set { _pendantSettings = value; } }

        private RangeEnabledObservableCollection<ControlActionData> _actionsAvailable = new RangeEnabledObservableCollection<ControlActionData>();
        public RangeEnabledObservableCollection<ControlActionData> ActionsAvailable => _actionsAvailable;

        private List<ControlActionData> pendantOnlyActions = new List<ControlActionData>();

        /// <summary>
        /// Maps a host limit ID to a callback that refreshes a range in defaultAxisFunctionValues.
        /// It is a plain Dictionary, written only during Initialize and afterwards only read.
        /// </summary>
        Dictionary<CompositeID, Action> relatedFunctions = new Dictionary<CompositeID, Action>();
        /// <summary>
        /// Analog jog axes span -1 to 1, and percent values and jog rate span 0 to 100. The FR, RR
        /// and spindle entries are changed in place when their host limits arrive, so a pair handed
        /// out earlier also sees the change.
        /// </summary>
        Dictionary<CompositeID, MinMaxPair> defaultAxisFunctionValues = new Dictionary<CompositeID, MinMaxPair>{
            { PMID.JogXAnalogID, new MinMaxPair(-1, 1) },
            { PMID.JogYAnalogID, new MinMaxPair(-1, 1) },
            { PMID.JogZAnalogID, new MinMaxPair(-1, 1) },
            { PMID.JogAAnalogID, new MinMaxPair(-1, 1) },
            { PMID.JogBAnalogID, new MinMaxPair(-1, 1) },
            { PMID.JogCAnalogID, new MinMaxPair(-1, 1) },
            { PMID.JogUAnalogID, new MinMaxPair(-1, 1) },
            { PMID.JogVAnalogID, new MinMaxPair(-1, 1) },
            { PMID.JogWAnalogID, new MinMaxPair(-1, 1) },
            { PMID.FRCurPercentID, new MinMaxPair(0, 100) },
            { PMID.RRCurPercentID, new MinMaxPair(0, 100) },
            { PMID.SpCurPercentID, new MinMaxPair(0, 100) },
            { PMID.JogRateID, new MinMaxPair(0, 100) }
        };
        public PendantControls()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            // Every slot starts at 0, which IsButtonPressed reads as not pressed.
            controls.TryAdd(PendantControl.Axis0, 0);
            controls.TryAdd(PendantControl.Axis1, 0);
            controls.TryAdd(PendantControl.Axis2, 0);
            controls.TryAdd(PendantControl.Axis3, 0);
            controls.TryAdd(PendantControl.Axis4, 0);
            controls.TryAdd(PendantControl.Axis5, 0);
            controls.TryAdd(PendantControl.Axis6, 0);
            controls.TryAdd(PendantControl.Axis7, 0);
            controls.TryAdd(PendantControl.Axis8, 0);
            controls.TryAdd(PendantControl.Axis9, 0);
            controls.TryAdd(PendantControl.Axis10, 0);
            controls.TryAdd(PendantControl.Axis11, 0);
            controls.TryAdd(PendantControl.Axis12, 0);
            controls.TryAdd(PendantControl.Axis13, 0);
            controls.TryAdd(PendantControl.Axis14, 0);
            controls.TryAdd(PendantControl.Axis15, 0);
            controls.TryAdd(PendantControl.Axis16, 0);
            controls.TryAdd(PendantControl.Axis17, 0);
            controls.TryAdd(PendantControl.Axis18, 0);
            controls.TryAdd(PendantControl.Axis19, 0);
            controls.TryAdd(PendantControl.Button0, 0);
            controls.TryAdd(PendantControl.Button1, 0);
            controls.TryAdd(PendantControl.Button2, 0);
            controls.TryAdd(PendantControl.Button3, 0);
            controls.TryAdd(PendantControl.Button4, 0);
            controls.TryAdd(PendantControl.Button5, 0);
            controls.TryAdd(PendantControl.Button6, 0);
            controls.TryAdd(PendantControl.Button7, 0);
            controls.TryAdd(PendantControl.Button8, 0);
            controls.TryAdd(PendantControl.Button9, 0);
            controls.TryAdd(PendantControl.Button10, 0);
            controls.TryAdd(PendantControl.Button11, 0);
            controls.TryAdd(PendantControl.Button12, 0);
            controls.TryAdd(PendantControl.Button13, 0);
            controls.TryAdd(PendantControl.Button14, 0);
            controls.TryAdd(PendantControl.Button15, 0);
            controls.TryAdd(PendantControl.Button16, 0);
            controls.TryAdd(PendantControl.Button17, 0);
            controls.TryAdd(PendantControl.Button18, 0);
            controls.TryAdd(PendantControl.Button19, 0);

            // Seeds 0.01, 0.1 and 1.0 so readers get values before the host reports its own; a
            // later package or override replaces them.
            hostControlValues.AddOrUpdate(PMID.JogCurrentAxisVeryLowID, 0.01, (key, value) => 0.01);
            hostControlValues.AddOrUpdate(PMID.JogCurrentAxisLowID, 0.1, (key, value) => 0.1);
            hostControlValues.AddOrUpdate(PMID.JogCurrentAxisMaxID, 1.0, (key, value) => 1.0);
            FillRelatedFunctions();
        }

        #region Button
        public float GetPendantControlValue(PendantControl id)
        {
            // On a miss, TryGetValue writes default(float) into value, so the -1 is always
            // overwritten and an unregistered control reads as 0.
            float value = -1;
            controls.TryGetValue(id, out value);
            return value;
        }

        public bool SetPendantControlValue(PendantControl id, float controlValue)
        {
            bool set = false;
            // An ID not registered in Initialize is rejected with false rather than added.
            if (controls.ContainsKey(id))
            {
                controls[id] = controlValue;
                set = true;
            }

            return set;
        }

        public bool IsButtonPressed(PendantControl id)
        {
            // Any positive value counts as pressed, so a positively deflected axis also reads as
            // pressed.
            return GetPendantControlValue(id) > 0;
        }
        #endregion

        public double GetHostControlValue(CompositeID source)
        {
            double value;
            // A missing ID yields 0, the same as a host value of 0; the string lookup below yields
            // null instead.
            hostControlValues.TryGetValue(source, out value);
            return value;
        }

        public void OverrideHostControlValue(CompositeID id, double controlValue)
        {
            hostControlValues.AddOrUpdate(id, controlValue, (key, value) => controlValue);
        }

        public string GetHostStringValue(CompositeID source)
        {
            string value;
            hostStringValues.TryGetValue(source, out value);
            return value;
        }

        public void UpdateSubscribedControls(ControlStatePackage controls)
        {
            // Either array may be null and is then skipped, leaving the earlier values of that
            // kind in place.
            if (controls.ControlsData != null) UpdateHostControls(controls.ControlsData);
            if (controls.StringsData != null) UpdateHostStringControls(controls.StringsData);
        }

        private void UpdateHostControls(ControlState[] controls)
        {
            var cntrlsCnt = controls.Length;
            for (int i = 0; i < cntrlsCnt; i++)
            {
                var control = controls[i];
                // The value is stored before its callback runs because the callback reads the
                // limits back. Example: FRMaxID = 150 stores 150, then the FRCurPercentID range
                // becomes (stored FRMinID, 150), with the min read as 0 if FRMinID never arrived.
                hostControlValues.AddOrUpdate(control.ID, control.Value, (key, oldValue) => control.Value);
                Action relatedfunc;
                if (relatedFunctions.TryGetValue(control.ID, out relatedfunc))
                {
                    relatedfunc();
                }
            }
        }

        private void UpdateHostStringControls(StringControlState[] controls)
        {
            var cntrlsCnt = controls.Length;
            for (int i = 0; i < cntrlsCnt; i++)
            {
                // The update lambda runs inside AddOrUpdate during this iteration, so controls[i]
                // still refers to the current element.
                hostStringValues.AddOrUpdate(controls[i].ID, controls[i].Value, (key, oldValue) => controls[i].Value);
            }
        }

        public void ClearSubscribedControls()
        {
            // This also drops the jog values seeded in Initialize, which then read as 0. Pendant
            // values, callbacks and stored ranges are not reset.
            hostControlValues.Clear();
            hostStringValues.Clear();
        }

        #region Default Axis function related methods
        private void UpdateDefaultAxisValues(CompositeID valueToUpdate, CompositeID minLimit, CompositeID maxLimit)
        {
            MinMaxPair axisRange;
            // The stored pair is changed in place rather than replaced.
            if (defaultAxisFunctionValues.TryGetValue(valueToUpdate, out axisRange))
            {
                axisRange.MinValue = GetHostControlValue(minLimit);
                axisRange.MaxValue = GetHostControlValue(maxLimit);
            }

        }

        /// <summary>
        /// Both limits of each pair trigger the same refresh, so a change to either one rereads
        /// both. Dictionary.Add throws on a duplicate key, so this may run only once per instance.
        /// </summary>
        private void FillRelatedFunctions()
        {
            //min max related to function data
            relatedFunctions.Add(PMID.FRMaxID, () => UpdateDefaultAxisValues(PMID.FRCurPercentID, PMID.FRMinID, PMID.FRMaxID));
            relatedFunctions.Add(PMID.FRMinID, () => UpdateDefaultAxisValues(PMID.FRCurPercentID, PMID.FRMinID, PMID.FRMaxID));
            relatedFunctions.Add(PMID.RRMinID, () => UpdateDefaultAxisValues(PMID.RRCurPercentID, PMID.RRMinID, PMID.RRMaxID));
            relatedFunctions.Add(PMID.RRMaxID, () => UpdateDefaultAxisValues(PMID.RRCurPercentID, PMID.RRMinID, PMID.RRMaxID));
            relatedFunctions.Add(PMID.SpLowID, () => UpdateDefaultAxisValues(PMID.SpCurPercentID, PMID.SpLowID, PMID.SpHighID));
            relatedFunctions.Add(PMID.SpHighID, () => UpdateDefaultAxisValues(PMID.SpCurPercentID, PMID.SpLowID, PMID.SpHighID));
        }
        #endregion

        public MinMaxPair GetDefaultFunctionMinMaxValues(CompositeID functionID)
        {
            MinMaxPair output = null;
            // A known function returns the stored instance itself, so a caller that changes it
            // changes what later callers receive.
            if (defaultAxisFunctionValues.TryGetValue(functionID, out output)) return output;

            // Other IDs get a fresh pair by control type: buttons 0 to 3, LEDs 0 to 1, and NaN for
            // string values; any other type keeps the pair as constructed.
            output = new MinMaxPair();
            switch (functionID.ControlType)
            {
                case PMControlType.Button:
                    {
                        output.MinValue = 0;
                        output.MaxValue = 3;
                        break;
                    }
                case PMControlType.LED:
                    {
                        output.MinValue = 0;
                        output.MaxValue = 1;
                        break;
                    }
                case PMControlType.StrVal:
                    {
                        output.MinValue = double.NaN;
                        output.MaxValue = double.NaN;
                        break;
                    }
            }

            return output;
        }
    }

    
}
