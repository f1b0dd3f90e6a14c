/*
 * Describes a button control with a numeric value, an optional string value and fixed defaults;
 * the constructor stamps the type as PMControlType.Button, so callers never set it themselves.
 */
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    public class Button : IControl
    {
        string _controlName;
        double _controlValue;
        string _controlStrValue;
        PMControlType _controlType;
        /// <summary>
        /// The defaults are set once in the constructor and exposed read-only, so they keep their
        /// starting values after ControlValue is changed.
        /// </summary>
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

        public string ControlName { get { return _controlName; } private set { _controlName = value; } }
        /// <summary>
        /// Only the value and string value have public setters; the name and type setters are
        /// private.
        /// </summary>
        public double ControlValue { get { return _controlValue; } set { _controlValue = value; } }
        public string ControlStrValue { get { return _controlStrValue; } set { _controlStrValue = value; } }
        public PMControlType ControlType { get { return _controlType; } private set { _controlType = value; } }

        /// <summary>
        /// Base constructor for a button control
        /// </summary>
        /// <param name="controlName">The name of the control</param>
        /// <param name="controlValue">Value of the control (button)</param>
        public Button(string controlName, double controlValue = 0, double defaultControlValue = 0)
        {
            // ControlStrValue is not assigned here and stays null until a caller sets it, while
            // DefaultStringValue starts as an empty string.
            _controlName = controlName;
            _controlValue = controlValue;
            _controlType = PMControlType.Button;
            _defaultControlValue = defaultControlValue;
            _defaultStringValue = string.Empty;
        }
    }
}
