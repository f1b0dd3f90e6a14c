/*
 * Holds the list of axis value change rates for one pendant function, and deep copies it. The
 * public constructors without a list start from a fresh list built from
 * PluginConstants.DefaultChangeRates, while the all-args constructor takes the caller's list as
 * given. DeepClone goes through the private copy constructor.
 */
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant.Constants;
using System.Collections.Generic;
using System.Linq;

namespace BrilaDex.Plugins.Pendant.Models
{
    public class AxisShortcutRates : PendantFunction, IDeepClonable<AxisShortcutRates>
    {
        private List<AxisValueChangeRate> _valueChangeRates;
        public List<AxisValueChangeRate> ValueChangeRates { get { return _valueChangeRates; } set { _valueChangeRates = value; } }

        public AxisShortcutRates()
            : base(new CompositeID(), PendantControl.None)
        {
            // A new list is built so that adding or removing entries here leaves the shared
            // default list unchanged.
            _valueChangeRates = new List<AxisValueChangeRate>(PluginConstants.DefaultChangeRates);
        }

        public AxisShortcutRates(CompositeID functionID, PendantControl button)
            : base(functionID, button)
        {
            _valueChangeRates = new List<AxisValueChangeRate>(PluginConstants.DefaultChangeRates);
        }

        /// <summary>
        /// All args constructor
        /// </summary>
        public AxisShortcutRates(CompositeID functionID, PendantControl button, List<AxisValueChangeRate> changeRates)
            : base(functionID, button)
        {
            // The caller's list is stored without copying, so the caller and this object see each
            // other's changes.
            _valueChangeRates = changeRates;
        }

        /// <summary>
        /// Deep copy constructor.
        /// </summary>
        /// <param name="obj">The obj to clone</param>
        private AxisShortcutRates(AxisShortcutRates obj)
            : base(new CompositeID(obj.FunctionID.ControlType, obj.FunctionID.IndexNumber, false), 
            obj.Button)
        {
            // The copy gets its own list of each rate's DeepClone result, so editing its list
            // never changes the source's list.
            _valueChangeRates = new List<AxisValueChangeRate>(obj._valueChangeRates.Select(x => x.DeepClone()));
        }

        public AxisShortcutRates DeepClone()
        {
            return new AxisShortcutRates(this);
        }
    }
}
