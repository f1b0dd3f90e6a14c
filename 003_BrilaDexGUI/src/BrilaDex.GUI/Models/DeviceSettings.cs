/*
 * Holds one device's network settings, timing values, motor and axis lists and input/output pin
 * maps, and lets a bound view watch them. Each property setter stores the value and then raises
 * PropertyChanged with the property's name. DeepClone runs a private copy constructor that copies
 * the scalar values directly and rebuilds every collection from its elements' own DeepClone
 * results. The public constructor gives every collection an empty instance, so a new object never
 * exposes a null collection.
 */
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Abstract;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    public class DeviceSettings : IDeepClonable<DeviceSettings>, INotifyPropertyChanged
    {

        private int _motorsMax;
        private double _timeSlice;
        private string _curDeviceIp;
        private string _curDeviceMask;
        private string _curDeviceGate;
        private double _stepsMaxFrequency;
        private ObservableCollection<ConfigMotor> _motors;
        private List<ConfigAxis> _axes;
        private Dictionary<string, PinDescriptor> _inputPins;
        private Dictionary<string, PinDescriptor> _outputPins;

        /// <summary>
        /// The available output pins.
        /// </summary>
        public Dictionary<string, PinDescriptor> OutputPins
        {
            get { return _outputPins; }
            // The setter keeps the dictionary it is given rather than a copy, and it raises the
            // event even when the same value is assigned again; changing entries in place raises
            // nothing.
            set { _outputPins = value; OnPropertyChanged("OutputPins"); }
        }

        /// <summary>
        /// The available input pins.
        /// </summary>
        public Dictionary<string, PinDescriptor> InputPins
        {
            get { return _inputPins; }
            set { _inputPins = value; OnPropertyChanged("InputPins"); }
        }

        /// <summary>
        /// Maximal steps frequency of the device.
        /// </summary>
        public double StepsMaxFrequency
        {
            get { return _stepsMaxFrequency; }
            set { _stepsMaxFrequency = value; OnPropertyChanged("StepsMaxFrequency"); }
        }

        /// <summary>
        /// The gateway of the device.
        /// </summary>
        public string CurDeviceGate
        {
            get { return _curDeviceGate; }
            set { _curDeviceGate = value; OnPropertyChanged("CurDeviceGate"); }
        }

        /// <summary>
        /// The mask of the device.
        /// </summary>
        public string CurDeviceMask
        {
            get { return _curDeviceMask; }
            set { _curDeviceMask = value; OnPropertyChanged("CurDeviceMask"); }
        }

        /// <summary>
        /// The IP of the device.
        /// </summary>
        public string CurDeviceIP
        {
            get { return _curDeviceIp; }
            set { _curDeviceIp = value; OnPropertyChanged("CurDeviceIP"); }
        }

        /// <summary>
        /// The time slice of the device.
        /// </summary>
        public double TimeSlice
        {
            get { return _timeSlice; }
            set { _timeSlice = value; OnPropertyChanged("TimeSlice"); }
        }

        /// <summary>
        /// The list of available machine axes.
        /// </summary>
        public List<ConfigAxis> Axes
        {
            get { return _axes; }
            // Axes is a plain List, so adding or removing axes in place sends no notification;
            // only assigning a new list raises "Axes".
            set { _axes = value; OnPropertyChanged("Axes"); }
        }

        /// <summary>
        /// The Collection of available machine motors.
        /// </summary>
        public ObservableCollection<ConfigMotor> Motors
        {
            get { return _motors; }
            // Unlike Axes, the ObservableCollection reports its own adds and removes; this setter
            // only reports that the whole collection was replaced.
            set { _motors = value; OnPropertyChanged("Motors"); }
        }

        /// <summary>
        /// Maximal possible number of motors. Max amount of filled <see cref="Motors"/> elements.
        /// </summary>
        public int MotorsMax
        {
            get { return _motorsMax; }
            set { _motorsMax = value; OnPropertyChanged("MotorsMax"); }
        }

        #region Constructors
        /// <summary>
        /// No handler can be subscribed while the constructor runs, so the PropertyChanged calls
        /// made by these setters do nothing here. StepsMaxFrequency is not set and keeps the double
        /// default of 0.
        /// </summary>
        public DeviceSettings()
        {
            CurDeviceGate = string.Empty;
            MotorsMax = PMConstants.Int32DefaultValue;
            CurDeviceIP = string.Empty;
            TimeSlice = PMConstants.DoubleDefaultValue;
            CurDeviceMask = string.Empty;
            Axes = new List<ConfigAxis>();
            Motors = new ObservableCollection<ConfigMotor>();
            InputPins = new Dictionary<string, PinDescriptor>();
            OutputPins = new Dictionary<string, PinDescriptor>();
        }

        /// <summary>
        /// Assignments go through the setters, as in the public constructor. The strings are
        /// immutable, so sharing them with the source is harmless, while each collection is rebuilt
        /// so that editing the clone leaves the source untouched.
        /// </summary>
        private DeviceSettings(DeviceSettings obj)
        {
            CurDeviceGate = obj.CurDeviceGate;
            MotorsMax = obj.MotorsMax;
            CurDeviceIP = obj.CurDeviceIP;
            TimeSlice = obj.TimeSlice;
            CurDeviceMask = obj.CurDeviceMask;

            // A null or empty source list gives the same result, a new empty list. The clone
            // therefore never has a null Axes, even if the source had one assigned through the
            // setter.
            if (obj.Axes != null && obj.Axes.Count > 0)
            {
                Axes = new List<ConfigAxis>();
                for (int i = 0; i < obj.Axes.Count; i++)
                {
                    // Each element is copied with its own DeepClone, in the same order, so an axis
                    // at index i in the clone matches index i in the source.
                    Axes.Add(obj.Axes[i].DeepClone());
                }
            }
            else
            {
                Axes = new List<ConfigAxis>();
            }

            if (obj.Motors != null && obj.Motors.Count > 0)
            {
                Motors = new ObservableCollection<ConfigMotor>();
                for (int i = 0; i < obj.Motors.Count; i++)
                {
                    Motors.Add(obj.Motors[i].DeepClone());
                }
            }
            else
            {
                Motors = new ObservableCollection<ConfigMotor>();
            }

            // Keys are copied as they are and values are deep-cloned. The source keys are already
            // unique, so Add cannot throw on a duplicate key.
            if (obj.InputPins != null && obj.InputPins.Count > 0)
            {
                InputPins = new Dictionary<string, PinDescriptor>();
                foreach (var element in obj.InputPins)
                {
                    InputPins.Add(element.Key, element.Value.DeepClone());
                }
            }
            else
            {
                InputPins = new Dictionary<string, PinDescriptor>();
            }

            if (obj.OutputPins != null && obj.OutputPins.Count > 0)
            {
                OutputPins = new Dictionary<string, PinDescriptor>();
                foreach (var element in obj.OutputPins)
                {
                    OutputPins.Add(element.Key, element.Value.DeepClone());
                }
            }
            else
            {
                OutputPins = new Dictionary<string, PinDescriptor>();
            }

            // This value is copied last, after the collections, but it does not depend on them, so
            // the order makes no difference to the result.
            StepsMaxFrequency = obj.StepsMaxFrequency;
        }
        #endregion
        /// <summary>
        /// Performs the deep copy of the object.
        /// </summary>
        /// <returns>The deep copy of the current object.</returns>
        public DeviceSettings DeepClone()
        {
            // The copy constructor is private, so this method is the only way to get a copy from
            // outside the class.
            return new DeviceSettings(this);
        }

        #region Properies changes assist methods

        /// <summary>
        /// The event for handling the change of a property with a setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Rises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The element name to track update.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // The event field is null while nothing is subscribed, so this check stops a
            // NullReferenceException when a property is set with no listener attached.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        #endregion
    }
}
