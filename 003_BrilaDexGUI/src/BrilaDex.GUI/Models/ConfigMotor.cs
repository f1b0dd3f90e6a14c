/*
 * Holds one motor's configuration (an id, a name, an axis mapping and six pin descriptors) as a
 * bindable model that raises PropertyChanged only when a setter really changes the stored value.
 * The scalar setters compare by value, while the pin setters compare by reference. DeepClone goes
 * through a private copy constructor that clones each non-null pin, so the copy shares no pin
 * objects with its source. The event accessors update the handler list with a compare-and-swap
 * loop, so concurrent subscribe and unsubscribe calls cannot overwrite each other.
 */
using System.ComponentModel;
using System.Threading;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Abstract;

namespace BrilaDex.GUI.Models
{
    public partial class ConfigMotor : IDeepClonable<ConfigMotor>, INotifyPropertyChanged
    {
        private PinDescriptor stepPin;
        private PinDescriptor dirPin;
        private PinDescriptor enablePin;
        private PinDescriptor limitLowPin;
        private PinDescriptor limitHighPin;
        private PinDescriptor homePin;
        private int mappedToAxis;
        private string motorName;
        private int motorId;
        /// <summary>
        /// Backing delegate for PropertyChanged; null means no subscribers, and the accessors below
        /// replace it only through Interlocked.CompareExchange.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        public int MotorID
        {
            get => motorId;
            set
            {
                if (motorId != value)
                {
                    motorId = value;
                    OnPropertyChanged(PMConstants.PN_MOTOR_ID);
                }
            }
        }

        public string MotorName
        {
            get => motorName;
            set
            {
                // String inequality compares contents, so assigning the same text again raises no
                // notification.
                if (motorName != value)
                {
                    motorName = value;
                    OnPropertyChanged(PMConstants.PN_MOTOR_NAME);
                }
            }
        }

        public int MappedToAxis
        {
            get => mappedToAxis;
            set
            {
                // Same rule as the other setters written as an early return: an unchanged axis
                // raises nothing.
                if (mappedToAxis == value)
                {
                    return;
                }

                mappedToAxis = value;
                OnPropertyChanged(PMConstants.PN_MAPPED_TO_AXIS);
            }
        }

        public PinDescriptor HomePin
        {
            get => homePin;
            set
            {
                // A different PinDescriptor instance with identical contents still counts as a
                // change and notifies; assigning null when the field is already null does not.
                if (!ReferenceEquals(homePin, value))
                {
                    homePin = value;
                    OnPropertyChanged(PMConstants.PN_HOME_PIN);
                }
            }
        }

        public PinDescriptor LimitHighPin
        {
            get => limitHighPin;
            set
            {
                if (!ReferenceEquals(limitHighPin, value))
                {
                    limitHighPin = value;
                    OnPropertyChanged(PMConstants.PN_LIMIT_HIGH_PIN);
                }
            }
        }

        public PinDescriptor LimitLowPin
        {
            get => limitLowPin;
            set
            {
                if (!ReferenceEquals(limitLowPin, value))
                {
                    limitLowPin = value;
                    OnPropertyChanged(PMConstants.PN_LIMIT_LOW_PIN);
                }
            }
        }

        public PinDescriptor EnablePin
        {
            get => enablePin;
            set
            {
                if (!ReferenceEquals(enablePin, value))
                {
                    enablePin = value;
                    OnPropertyChanged(PMConstants.PN_ENABLE_PIN);
                }
            }
        }

        public PinDescriptor StepPin
        {
            get => stepPin;
            set
            {
                if (!ReferenceEquals(stepPin, value))
                {
                    stepPin = value;
                    OnPropertyChanged(PMConstants.PN_STEP_PIN);
                }
            }
        }

        public PinDescriptor DirPin
        {
            get => dirPin;
            set
            {
                if (!ReferenceEquals(dirPin, value))
                {
                    dirPin = value;
                    OnPropertyChanged(PMConstants.PN_DIR_PIN);
                }
            }
        }

        /// <summary>
        /// InitializeInstance is called first here and in the public constructor, before any field
        /// is assigned.
        /// </summary>
        private ConfigMotor(ConfigMotor obj)
        {
            InitializeInstance(this);
            // A null pin in the source stays null in the copy; any other pin is cloned so edits to
            // one object's pins don't affect the other.
            stepPin = (obj.stepPin == null) ? null : obj.stepPin.DeepClone();
            dirPin = (obj.dirPin == null) ? null : obj.dirPin.DeepClone();
            enablePin = (obj.enablePin == null) ? null : obj.enablePin.DeepClone();
            limitLowPin = (obj.limitLowPin == null) ? null : obj.limitLowPin.DeepClone();
            limitHighPin = (obj.limitHighPin == null) ? null : obj.limitHighPin.DeepClone();
            homePin = (obj.homePin == null) ? null : obj.homePin.DeepClone();
            mappedToAxis = obj.mappedToAxis;
            motorName = obj.motorName;
            motorId = obj.motorId;
            // An empty property name tells listeners that every property may have changed; it
            // reaches only handlers already attached at this point in construction.
            OnPropertyChanged(string.Empty);
        }

        public ConfigMotor()
        {
            InitializeInstance(this);
            // A new instance starts with six fresh, non-null pins, whereas a clone mirrors
            // whatever nulls its source holds.
            stepPin = new PinDescriptor();
            dirPin = new PinDescriptor();
            enablePin = new PinDescriptor();
            limitLowPin = new PinDescriptor();
            limitHighPin = new PinDescriptor();
            homePin = new PinDescriptor();
            mappedToAxis = PMConstants.Int32DefaultValue;
            motorName = string.Empty;
            motorId = PMConstants.Int32DefaultValue;
        }

        public ConfigMotor DeepClone()
        {
            return new ConfigMotor(this);
        }
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Delegates are immutable, so each pass builds a new combined list from a
                // snapshot; CompareExchange stores it only if the field still equals that
                // snapshot, otherwise it returns the newer value and the loop retries with it.
                PropertyChangedEventHandler current = this.propertyChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)System.Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref this.propertyChanged, combined, expected);
                } while (current != expected);
            }
            remove
            {
                PropertyChangedEventHandler current = this.propertyChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = current;
                    // Delegate.Remove drops the last occurrence of the handler, returns the list
                    // unchanged if the handler is absent, and yields null once the final handler
                    // is removed.
                    PropertyChangedEventHandler removed = (PropertyChangedEventHandler)System.Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref this.propertyChanged, removed, expected);
                } while (current != expected);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (this.propertyChanged != null)
            {
                // Handlers run synchronously on the thread that called the setter, with this
                // instance as the sender.
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
