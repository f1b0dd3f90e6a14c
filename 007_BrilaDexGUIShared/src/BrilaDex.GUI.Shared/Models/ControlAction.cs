using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    /// <summary>
    /// Carries one control event. The alias properties below share these fields, so a write through
    /// one name shows through all of them.
    /// </summary>
    public class ControlAction
    {
        CompositeID _controlID;              // Control connected to the event
        double _controlValue;                // Control value connected to the event for states
        string _controlStrValue;             // Control string value connected to the event
        CMDModifiers _modifiers;              // Value used for multiple command states

        public CMDModifiers Modifiers
        {
            get { return _modifiers; }
            set { _modifiers = value; }
        }

        public CompositeID ControlID { get { return _controlID; } set { _controlID = value; } }
        public double ControlValue { get { return _controlValue; } set { _controlValue = value; } }
        public string ControlStrValue { get { return _controlStrValue; } set { _controlStrValue = value; } }

        // Names the callers also use for the same values
        public CompositeID ActionID { get { return _controlID; } set { _controlID = value; } }
        /// <summary>
        /// Value, NumericValue and ControlValue all read and write the same field.
        /// </summary>
        public double Value { get { return _controlValue; } set { _controlValue = value; } }
        public double NumericValue { get { return _controlValue; } set { _controlValue = value; } }
        public string StringValue { get { return _controlStrValue; } set { _controlStrValue = value; } }
        public CMDModifiers ModifierKeys { get { return _modifiers; } set { _modifiers = value; } }
        /// <summary>
        /// No backing field and no constructor sets it, so it is null unless assigned.
        /// </summary>
        public string Issuer { get; set; }                // Source the action was issued from, for the log

        /// <summary>
        /// Create a control action which will be sent by the plugin to the interface
        /// </summary>
        /// <param name="controlID">Control ID.</param>
        /// <param name="controlValue">Control value.</param>
        public ControlAction(CompositeID controlID, double controlValue = 0.0, string controlStrValue = "",
            CMDModifiers modifiers = CMDModifiers.None)
        {
            _controlID = controlID;
            _controlValue = controlValue;
            _controlStrValue = controlStrValue;
            _modifiers = modifiers;
        }

        /// <summary>
        ///     Base constructor for the control action
        /// </summary>
        public ControlAction()
        {
            // ControlID and ActionID are null here, so readers must handle that. The string value
            // is empty, not null, as in the other constructor.
            _controlID = null;
            _controlValue = 0.0;
            _controlStrValue = "";
            _modifiers = CMDModifiers.None;
        }
    }
}
