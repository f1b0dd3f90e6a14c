/*
 * Holds the observable state of one motor for data binding: its ID and name, the axis it is mapped
 * to, and on/off flags for its home, low limit, high limit, step, direction and enable signals.
 * Each bound setter stores the value and then calls RaisePropertyChanged with the property's name,
 * so listeners re-read that property. These setters raise the event even when the value is
 * unchanged.
 */
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    public class MotorState : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields, read and written only through their matching properties, apart from
        /// _mappedAxisID, which the constructor writes directly.
        /// </summary>
        private int _motorID;
        private string _motorName;
        private int _mappedAxisID;
        private string _mappedAxisName;       
        private bool _homeIsActive;
        private bool _limitLowIsActive;
        private bool _limitHighIsActive;
        private bool _stepIsActive;
        private bool _dirIsActive;
        private bool _enableIsActive;

        public bool EnableIsActive
        {
            get { return _enableIsActive; }
            set { _enableIsActive = value; RaisePropertyChanged("EnableIsActive"); }
        }
        public bool DirIsActive
        {
            get { return _dirIsActive; }
            set { _dirIsActive = value; RaisePropertyChanged("DirIsActive"); }
        }
        public bool StepIsActive
        {
            get { return _stepIsActive; }
            set { _stepIsActive = value; RaisePropertyChanged("StepIsActive"); }
        }
        public bool LimitHighIsActive
        {
            get { return _limitHighIsActive; }
            set { _limitHighIsActive = value; RaisePropertyChanged("LimitHighIsActive"); }
        }
        /// <summary>
        /// Its setter raises no PropertyChanged, so a bound view is not told when the ID changes.
        /// </summary>
        public int MotorID
        {
            get { return _motorID; }
            set { _motorID = value; }
        }
        public int MappedAxisID
        {
            get { return _mappedAxisID; }
            set { _mappedAxisID = value; RaisePropertyChanged("MappedAxisID"); }
        }              
        public string MappedAxisName
        {
            get { return _mappedAxisName; }
            set { _mappedAxisName = value; RaisePropertyChanged("MappedAxisName"); }
        }
        public string MotorName
        {
            get { return _motorName; }
            set { _motorName = value; RaisePropertyChanged("MotorName"); }
        }
        public bool HomeIsActive
        {
            get { return _homeIsActive; }
            set { _homeIsActive = value; RaisePropertyChanged("HomeIsActive"); }
        }
        public bool LimitLowIsActive
        {
            get { return _limitLowIsActive; }
            set { _limitLowIsActive = value; RaisePropertyChanged("LimitLowIsActive"); }
        }

        /// <summary>
        /// Sets every value except the mapped axis ID through its property; no handler can be
        /// attached while the constructor runs, so the events raised here reach no one.
        /// </summary>
        public MotorState(int motorID, string motorName, int mappedAxisID, string mappedAxisName, bool homeIsActive, bool limitLowIsActive, bool limitHighIsActive, bool stepIsActive, bool dirIsActive, bool enableIsActive)
        {
            //set reference vars

            _mappedAxisID = mappedAxisID;

            this.MotorName = motorName;

            this.MotorID = motorID;

            this.MappedAxisName = mappedAxisName;

            this.LimitHighIsActive = limitHighIsActive;

            this.DirIsActive = dirIsActive;

            this.StepIsActive = stepIsActive;

            this.HomeIsActive = homeIsActive;

            this.LimitLowIsActive = limitLowIsActive;

            this.EnableIsActive = enableIsActive;
        }

        /// <summary>
        /// The null check skips firing when no handler is attached, since invoking a null event
        /// would throw NullReferenceException; the name string must match the property name exactly
        /// for bindings to refresh.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
