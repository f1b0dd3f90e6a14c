using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Abstract
{
    /// <summary>
    /// A control of the interface (button, LED, numeric value) with its current and default values
    /// </summary>
    public interface IControl
    {
        string ControlName { get; }
        double ControlValue { get; set; }
        string ControlStrValue { get; set; }
        PMControlType ControlType { get; }
        double DefaultControlValue { get; }
        string DefaultStringValue { get; }
    }
}
