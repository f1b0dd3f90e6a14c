/*
 * Holds step/direction motion settings: two pin descriptors and three numeric values. Each setter
 * raises PropertyChanged with the property's name, so bound views refresh. The public constructor
 * fills both pins with new descriptors and the numbers with a shared default. DeepClone goes
 * through a private copy constructor that calls DeepClone on each non-null pin instead of copying
 * its reference, so pin edits on a copy do not reach the source.
 */
using System;
using System.ComponentModel;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Abstract;

namespace BrilaDex.GUI.Models
{
    public class StepDirMode :IDeepClonable<StepDirMode>, INotifyPropertyChanged
    {
        #region Constructor / destructors
        public StepDirMode()
        {
            StepPin = new PinDescriptor();
            DirPin = new PinDescriptor();
            StepsPerUnit = PMConstants.DoubleDefaultValue;
            Acceleration = PMConstants.DoubleDefaultValue;
            Velocity = PMConstants.DoubleDefaultValue;
        }

        private StepDirMode(StepDirMode obj)
        {
            // A null pin on the source stays null on the copy rather than throwing.
            StepPin = obj.StepPin != null ? obj.StepPin.DeepClone() : null;
            DirPin = obj.DirPin != null ? obj.DirPin.DeepClone() : null;
            Velocity = obj.Velocity;
            Acceleration = obj.Acceleration;
            StepsPerUnit = obj.StepsPerUnit;
            // An empty name means all properties changed. On a freshly built object no handler is
            // attached yet, so nothing is actually raised here.
            OnPropertyChanged(string.Empty);
        }
        #endregion

        #region public methods
        public StepDirMode DeepClone()
        {
            return new StepDirMode(this);
        }
        #endregion


        #region Public Properties
        public double StepsPerUnit
        {
            get { return _stepPerUnitField; }
            set
            {
                // There is no equality check, so assigning the same value still raises the event.
                _stepPerUnitField = value;
                OnPropertyChanged("StepsPerUnit");
            }
        }
        public double Velocity
        {
            get { return _velocityField; }
            set
            {
                _velocityField = value;
                OnPropertyChanged("Velocity");
            }
        }
        public double Acceleration
        {
            get { return _accelerationField; }
            set
            {
                _accelerationField = value;
                OnPropertyChanged("Acceleration");
            }
        }
        public PinDescriptor DirPin
        {
            get { return _dirPinField; }
            set
            {
                _dirPinField = value; OnPropertyChanged("DirPin");
            }
        }
         public PinDescriptor StepPin
        {
            get { return _stepPinField; }
            set
            {
                _stepPinField = value; OnPropertyChanged("StepPin");
            }
        }
        #endregion


        #region Private Fields
        private PinDescriptor _stepPinField;
        private PinDescriptor _dirPinField;
        private double _accelerationField;
        private double _velocityField;
        private double _stepPerUnitField;
        #endregion

        #region INotifyPropertyChanged Support
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(String info)
        {
            // The null check skips raising the event when no listener is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
