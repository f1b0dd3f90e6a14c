using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    /// <summary>
    /// Numeric value control. The constructor always sets the type to NumVal, and name and type
    /// cannot change after construction.
    /// </summary>
    public class NumVal : IControl
    {
        string _controlName;
        double _controlValue;
        string _controlStrValue;
        PMControlType _controlType;
        double _defaultControlValue;
        string _defaultStringValue;

        public string DefaultStringValue
        {
            get { return _defaultStringValue; }
        }

        public double DefaultControlValue
        {
            get { return _defaultControlValue; }
        }


        public string ControlName
        {
            get { return _controlName; }
            private set { _controlName = value; }
        }

        public double ControlValue
        {
            get { return _controlValue; }
            set { _controlValue = value; }
        }

        public string ControlStrValue
        {
            // The constructor never sets this, so it stays null until a caller assigns it.
            get { return _controlStrValue; }
            set { _controlStrValue = value; }
        }

        public PMControlType ControlType
        {
            get { return _controlType; }
            private set { _controlType = value; }
        }

        /// <summary>
        /// Base constructor for the NumVal class
        /// </summary>
        /// <param name="controlName">The name to be displayed at the left of the control. Can NOT be null</param>
        /// <param name="controlValue">The real value which will be displayed inside the interface</param>
        public NumVal(string controlName, double controlValue = 0, double defaultControlValue = 0)
        {
            _defaultControlValue = defaultControlValue;
            // controlName is stored without a check, so the non-null rule in the summary rests on
            // callers.
            _controlName = controlName;
            _controlValue = controlValue;
            _controlType = PMControlType.NumVal;
            _defaultStringValue = string.Empty;
        }
    }
}
