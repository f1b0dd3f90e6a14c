/*
 * Holds one axis's motion, soft-limit and homing settings as a bindable model, and raises
 * PropertyChanged when most of its values change. Double setters compare the new value with the
 * stored one against a shared tolerance, so tiny differences neither overwrite the field nor
 * notify. Both public constructors fill the remaining values from PMConstants defaults, and
 * DeepClone goes through a private copy constructor that copies every backing field. Turning soft
 * limits off zeroes both limits through their own setters before the flag itself changes.
 */
#region Libraries

using System;
using System.ComponentModel;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Constants;

#endregion

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// Defines the configuration of a particular axis.
    /// </summary>
    public class ConfigAxis : IDeepClonable<ConfigAxis>, INotifyPropertyChanged
    {
        #region For Internal Use

        /// <summary>
        /// Backing fields for the properties below. The copy constructor copies each one by hand,
        /// so a newly added field must also be copied there to survive DeepClone.
        /// </summary>
        private double acceleration;
        private double velocity;
        private double stepsPerUnit;
        private double homeVelocityForward;
        private double homeVelocityBackward;
        private string axisName;
        private double softLimitHigh;
        private double softLimitLow;
        private bool softLimitsEnabled;
        private double homePosition;
        private int id;
        private bool enabled;
        private bool isNegative;
        private double homingMoveAwayDist;

        #endregion

        #region Public Properties

        /// <summary>
        /// Enables/Disables the soft limits.
        /// </summary>
        public bool SoftLimitsEnabled
        {
            get { return this.softLimitsEnabled; }
            set
            {
                // Returning early on an unchanged value keeps the limits intact. For example,
                // setting false while the flag is already false leaves the existing limit values
                // alone and raises nothing.
                if (this.softLimitsEnabled == value)
                {
                    return;
                }
                // Disabling goes through the SoftLimitLow and SoftLimitHigh setters, so each limit
                // raises its own notification when it was not already zero within tolerance. For
                // example, with limits of -10 and 50, listeners see SoftLimitLow, then
                // SoftLimitHigh, then SoftLimitsEnabled. Enabling again does not restore -10 and
                // 50; the limits stay at zero.
                if (!value)
                {
                    this.SoftLimitLow = 0;
                    this.SoftLimitHigh = 0;
                }
                this.softLimitsEnabled = value;
                this.OnPropertyChanged("SoftLimitsEnabled");
            }
        }

        public bool IsNegative
        {
            get { return this.isNegative; }
            set
            {
                if (this.isNegative == value) return;
                this.isNegative = value;
                this.OnPropertyChanged("IsNegative");
            }
        }

        public double HomingMoveAwayDist
        {
            get
            {
                return this.homingMoveAwayDist;
            }
            // There is no equality check here, so every assignment raises a notification,
            // including one that repeats the current value. The ID setter behaves the same way.
            set
            {
                this.homingMoveAwayDist = value;
                this.OnPropertyChanged("HomingMoveAwayDist");
            }
        }

        public double HomeVelocityBackward
        {
            get
            {
                return this.homeVelocityBackward;
            }
            set
            {
                // The value is stored only when it differs from the current one by more than
                // SharedConstants.DoubleValueDifference. A difference at or below that tolerance
                // keeps the old value and raises no notification. The other double setters follow
                // this same pattern.
                if (Math.Abs(value - this.homeVelocityBackward) > Shared.Constants.SharedConstants.DoubleValueDifference)
                {
                    this.homeVelocityBackward = value;
                    this.OnPropertyChanged("HomeVelocityBackward");
                }
            }
        }

        public double HomeVelocityForward
        {
            get
            {
                return this.homeVelocityForward;
            }
            set
            {
                if (Math.Abs(value - this.homeVelocityForward) > Shared.Constants.SharedConstants.DoubleValueDifference)
                {
                    this.homeVelocityForward = value;
                    this.OnPropertyChanged("HomeVelocityForward");
                }
            }
        }

        public double HomePosition
        {
            get
            {
                return this.homePosition;
            }
            set
            {
                if (Math.Abs(value - this.homePosition) > Shared.Constants.SharedConstants.DoubleValueDifference)
                {
                    this.homePosition = value;
                    this.OnPropertyChanged("HomePosition");
                }
            }
        }

        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
                this.OnPropertyChanged("ID");
            }
        }

        public bool IsEnabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if (value != this.enabled)
                {
                    this.enabled = value;
                    this.OnPropertyChanged("IsEnabled");
                }
            }
        }

        public string AxisName
        {
            get
            {
                return this.axisName;
            }
            set
            {
                // Equals is called on the incoming value, so the value must not be null. The
                // string overload compares ordinally and case-sensitively, so "X" and "x" count as
                // different names.
                if (!value.Equals(this.axisName))
                {
                    this.axisName = value;
                    this.OnPropertyChanged("AxisName");
                }
            }
        }

        public double SoftLimitHigh
        {
            get
            {
                return this.softLimitHigh;
            }
            set
            {
                if (Math.Abs(value - this.softLimitHigh) > Shared.Constants.SharedConstants.DoubleValueDifference)
                {
                    this.softLimitHigh = value;
                    this.OnPropertyChanged("SoftLimitHigh");
                }
            }
        }

        public double SoftLimitLow
        {
            get
            {
                return this.softLimitLow;
            }
            set
            {
                if (Math.Abs(value - this.softLimitLow) > Shared.Constants.SharedConstants.DoubleValueDifference)
                {
                    this.softLimitLow = value;
                    this.OnPropertyChanged("SoftLimitLow");
                }
            }
        }

        public double StepsPerUnit
        {
            get
            {
                return this.stepsPerUnit;
            }
            set
            {
                if (Math.Abs(value - this.stepsPerUnit) > Shared.Constants.SharedConstants.DoubleValueDifference)
                {
                    this.stepsPerUnit = value;
                }
            }
        }

        public double Velocity
        {
            get
            {
                return this.velocity;
            }
            set
            {
                if (Math.Abs(value - this.velocity) > Shared.Constants.SharedConstants.DoubleValueDifference)
                {
                    this.velocity = value;
                }
            }
        }

        public double Acceleration
        {
            get
            {
                return this.acceleration;
            }
            set
            {
                if (Math.Abs(value - this.acceleration) > Shared.Constants.SharedConstants.DoubleValueDifference)
                {
                    this.acceleration = value;
                    this.OnPropertyChanged("Acceleration");
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Fields are assigned directly instead of through the setters. This skips the tolerance
        /// checks and the soft-limit zeroing, so the clone matches the source exactly, even when it
        /// has limits stored while soft limits are disabled. The source's PropertyChanged
        /// subscribers are not carried over, because the event belongs to the new instance.
        /// </summary>
        private ConfigAxis(ConfigAxis obj)
        {
            this.acceleration = obj.acceleration;
            this.axisName = obj.axisName;
            this.enabled = obj.enabled;
            this.softLimitHigh = obj.softLimitHigh;
            this.softLimitLow = obj.softLimitLow;
            this.stepsPerUnit = obj.stepsPerUnit;
            this.velocity = obj.velocity;
            this.homeVelocityForward = obj.homeVelocityForward;
            this.homeVelocityBackward = obj.homeVelocityBackward;
            this.softLimitsEnabled = obj.softLimitsEnabled;
            this.homePosition = obj.homePosition;
            this.id = obj.id;
            this.isNegative = obj.isNegative;
            this.homingMoveAwayDist = obj.homingMoveAwayDist;
            this.OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// The caller supplies the motion values, and every other setting comes from PMConstants
        /// defaults, with the axis enabled and soft limits on. Assigning fields directly raises no
        /// notifications and applies no tolerance, so any given value is kept exactly, including
        /// zero or a negative value.
        /// </summary>
        public ConfigAxis(double acceleration, double velocity, double stepsPerUnit)
        {
            this.enabled = true;
            this.axisName = string.Empty;
            this.stepsPerUnit = stepsPerUnit;
            this.id = PMConstants.Int32DefaultValue;
            this.velocity = velocity;
            this.softLimitHigh = PMConstants.AxisLimHighDefault;
            this.softLimitLow = PMConstants.AxisLimLowDefault;
            this.acceleration = acceleration;
            this.homeVelocityForward = PMConstants.AxisHomeVelocityForwardDefault;
            this.homePosition = PMConstants.AxisHomePositionDefault;
            this.isNegative = false;
            this.homingMoveAwayDist = PMConstants.AxisHomingMoveAwayDefault;
            this.softLimitsEnabled = true;
            this.homeVelocityBackward = PMConstants.AxisHomeVelocityBackwardDefault;
        }

        /// <summary>
        /// Uses the same defaults as the other constructor, except that acceleration, velocity and
        /// steps per unit also come from PMConstants instead of the caller.
        /// </summary>
        public ConfigAxis()
        {
            this.axisName = string.Empty;
            this.homeVelocityForward = PMConstants.AxisHomeVelocityForwardDefault;
            this.enabled = true;
            this.softLimitLow = PMConstants.AxisLimLowDefault;
            this.homeVelocityBackward = PMConstants.AxisHomeVelocityBackwardDefault;
            this.softLimitHigh = PMConstants.AxisLimHighDefault;
            this.velocity = PMConstants.AxisVelocityDefault;
            this.stepsPerUnit = PMConstants.AxisStepsPerDefault;
            this.homePosition = PMConstants.AxisHomePositionDefault;
            this.acceleration = PMConstants.AxisAccelerationDefault;
            this.id = PMConstants.Int32DefaultValue;
            this.softLimitsEnabled = true;
            this.isNegative = false;
            this.homingMoveAwayDist = PMConstants.AxisHomingMoveAwayDefault;
        }

        #endregion

        /// <summary>
        /// Every field is a value type or an immutable string, so a field-by-field copy is fully
        /// independent. Changing the clone never affects this instance, and the reverse is also
        /// true.
        /// </summary>
        public ConfigAxis DeepClone()
        {
            return new ConfigAxis(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region For Internal Use

        /// <summary>
        /// The parameter carries the property name, not the sender, and the event itself always
        /// passes this instance as the sender. An empty name, as passed by the copy constructor,
        /// conventionally tells listeners that all properties changed. Nothing is raised while
        /// there are no handlers.
        /// </summary>
        private void OnPropertyChanged(string sender)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(sender));
            }
        }

        #endregion
    }
}
