/*
 * A pendant function bound to a control that carries an adjustable min/max range, which defaults
 * to -1.0 to 1.0 unless given explicitly. Both setters raise property change notifications only on
 * a real change. DeepClone copies the range and button into a new instance with a freshly built
 * ID.
 */
using System;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.Plugins.Pendant.Models
{
    public class AxisShortcutMinMax : PendantFunction, IDeepClonable<AxisShortcutMinMax>
    {
        private double _minValue;
        private double _maxValue;

        public double MaxValue
        {
            get { return _maxValue; }
            set
            {
                // Changes within SharedConstants.DoubleValueDifference are ignored, so assigning
                // the current value, or one nearly equal to it, neither stores it nor raises
                // MaxValue; MinValue follows the same rule.
                if (Math.Abs(_maxValue - value) > SharedConstants.DoubleValueDifference)
                {
                    _maxValue = value;
                    RaisePropertyChanged("MaxValue");
                }
            }
        }

        public double MinValue
        {
            get { return _minValue; }
            set
            {
                if (Math.Abs(_minValue - value) > SharedConstants.DoubleValueDifference)
                {
                    _minValue = value;
                    RaisePropertyChanged("MinValue");
                }
            }
        }

        public AxisShortcutMinMax()
            : base(new CompositeID(), PendantControl.None)
        {
            _minValue = -1.0;
            _maxValue = 1.0;
        }
        public AxisShortcutMinMax(CompositeID functionID, PendantControl button)
            : base(functionID, button)
        {
            _minValue = -1.0;
            _maxValue = 1.0;
        }

        public AxisShortcutMinMax(CompositeID functionID, PendantControl button, double minValue, double maxValue)
            : base(functionID, button)
        {
            _minValue = minValue;
            _maxValue = maxValue;
        }

        /// <summary>
        /// Copies ControlType and IndexNumber into a new CompositeID instead of sharing
        /// obj.FunctionID, so the clone does not hold the original's ID object.
        /// </summary>
        private AxisShortcutMinMax(AxisShortcutMinMax obj)
            : base(new CompositeID(obj.FunctionID.ControlType, obj.FunctionID.IndexNumber, false), obj.Button)
        {
            _minValue = obj._minValue;
            _maxValue = obj._maxValue;
        }

        /// <summary>
        /// Declared with new, so a call made through a PendantFunction reference runs the base
        /// DeepClone, not this one.
        /// </summary>
        public new AxisShortcutMinMax DeepClone()
        {
            return new AxisShortcutMinMax(this);
        }
    }
}
