/*
 * Holds the settings of a PWM mode: four pin descriptors (PWM, direction, clockwise and
 * counter-clockwise) and a minimum and maximum RPM. Each setter raises PropertyChanged with its
 * property's name. New instances start with a fresh PinDescriptor for every pin and both RPM
 * values at PMConstants.Int32DefaultValue. DeepClone copies through the private constructor, which
 * clones each pin and copies the two integers.
 */
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Constants;
using System.Windows;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    public class PwmMode : IDeepClonable<PwmMode>, INotifyPropertyChanged
    {
        /// <summary>
        /// The RPM setters store any int as given. Nothing in this class compares MinRPM with
        /// MaxRPM.
        /// </summary>
        private int minRpm;
        private int maxRpm;
        private PinDescriptor pwmPin;
        private PinDescriptor dirPin;
        private PinDescriptor cwPin;
        private PinDescriptor ccwPin;

        public PinDescriptor CCWPin
        {
            get
            {
                return this.ccwPin;
            }
            set
            {
                ccwPin = value;
                OnPropertyChanged("CCWPin");
            }
        }

        public PinDescriptor CWPin
        {
            get
            {
                return this.cwPin;
            }
            set
            {
                cwPin = value;
                OnPropertyChanged("CWPin");
            }
        }

        public PinDescriptor DirPin
        {
            get
            {
                return this.dirPin;
            }
            set
            {
                dirPin = value;
                OnPropertyChanged("DirPin");
            }
        }

        public PinDescriptor PWMPin
        {
            get
            {
                return this.pwmPin;
            }
            set
            {
                pwmPin = value;
                OnPropertyChanged("PWMPin");
            }
        }

        public int MaxRPM
        {
            get
            {
                return this.maxRpm;
            }
            set
            {
                maxRpm = value;
                OnPropertyChanged("MaxRPM");
            }
        }

        public int MinRPM
        {
            get
            {
                return this.minRpm;
            }
            set
            {
                minRpm = value;
                OnPropertyChanged("MinRPM");
            }
        }

        public PwmMode()
        {
            // Both RPM bounds start from the same constant, so a new mode has MinRPM equal to
            // MaxRPM until one of them is set.
            this.MinRPM = PMConstants.Int32DefaultValue;
            this.CCWPin = new PinDescriptor();
            this.MaxRPM = PMConstants.Int32DefaultValue;
            this.DirPin = new PinDescriptor();
            this.PWMPin = new PinDescriptor();
            this.CWPin = new PinDescriptor();
        }

        private PwmMode(PwmMode obj)
        {
            // Each pin is cloned only when it is present, and a null source pin stays null. As a
            // result, the copy never shares a PinDescriptor instance with the source.
            this.PWMPin = obj.PWMPin != null ? obj.PWMPin.DeepClone() : null;
            this.DirPin = obj.DirPin != null ? obj.DirPin.DeepClone() : null;
            this.CWPin = obj.CWPin != null ? obj.CWPin.DeepClone() : null;
            this.CCWPin = obj.CCWPin != null ? obj.CCWPin.DeepClone() : null;
            OnPropertyChanged(string.Empty);
            // The RPM values are plain ints, so these assignments copy the numbers outright. The
            // setters' PropertyChanged calls reach no handler here, because none can be attached
            // before the constructor returns.
            this.MinRPM = obj.MinRPM;
            this.MaxRPM = obj.MaxRPM;
        }

        public PwmMode DeepClone()
        {
            return new PwmMode(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised only when at least one handler is attached. During construction, or
        /// with no binding, a setter only stores its value.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
