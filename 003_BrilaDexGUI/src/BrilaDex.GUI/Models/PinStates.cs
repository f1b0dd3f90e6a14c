/*
 * Groups the state of all pins into one bindable object: input and output pins in
 * ObservableCollections, whose item additions and removals notify views themselves, and motor
 * states in a plain List, which does not. Each setter raises PropertyChanged whenever a collection
 * is replaced, even with the same instance, so views rebind to the new collection.
 */
namespace BrilaDex.GUI.Models
{
    using BrilaDex.GUI.Enumerations;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public partial class PinStates : INotifyPropertyChanged
    {
        #region Fields
        private ObservableCollection<InputSignalState> inputPins;
        private ObservableCollection<OutputSignalState> outputPins;
        private List<MotorState> motorPins;
        #endregion

        #region Properties
        /// <summary>
        /// Because this is a List, adding or removing motors in place is not reported to views;
        /// only assigning a new list raises a notification.
        /// </summary>
        public List<MotorState> MotorPins
        { 
            get
            {
                return this.motorPins;
            }

            set
            {
                this.motorPins = value;
                this.OnPropertyChanged("MotorPins");
            }
        }  

        public ObservableCollection<InputSignalState> InputPins 
        { 
            get
            {
                return this.inputPins;
            }

            set
            {
                this.inputPins = value;
                this.OnPropertyChanged("InputPins");
            }
        }

        public ObservableCollection<OutputSignalState> OutputPins 
        { 
            get
            {
                return this.outputPins;
            }

            set
            {
                this.outputPins = value;
                this.OnPropertyChanged("OutputPins");
            }
        }
        #endregion
        #region Constructor and destructor
        /// <summary>
        /// Starts with three empty collections so consumers can add pins without first creating
        /// them.
        /// </summary>
        public PinStates()
        {
            this.InputPins = new ObservableCollection<InputSignalState>();
            this.MotorPins = new List<MotorState>();
            this.OutputPins = new ObservableCollection<OutputSignalState>();
        }

        /// <summary>
        /// Stores the caller's collection instances as given, so later changes by either side are
        /// seen by both; null arguments are accepted and left null.
        /// </summary>
        public PinStates(ObservableCollection<InputSignalState> inputPins, ObservableCollection<OutputSignalState> outputPins, List<MotorState> motorPins)
        {
            this.InputPins = inputPins;
            this.OutputPins = outputPins;
            this.MotorPins = motorPins;
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged; 
        #endregion

        #region Methods
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
