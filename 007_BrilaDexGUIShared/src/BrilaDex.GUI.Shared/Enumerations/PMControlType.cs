namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Type of a controller control; sent as the 4th byte of a control ID on the wire
    /// </summary>
    public enum PMControlType
    {
        NotDefined = 0,
        NotAssigned = NotDefined,
        Any = NotDefined,

        Button = 1,

        NumericProperty = 2,
        NumVal = NumericProperty,
        Value = NumericProperty,

        Led = 3,
        LED = Led,

        TextLabel = 4,
        Text = TextLabel,
        String = TextLabel,
        StrVal = TextLabel,

        GenericProperty = 5,
        Toggle = 6,
        Input = 7,
        Checkbox = 8,
        Flag = 9,
        Command = 10,
        IODevice = 11,
        JointControls = 12,
        Task = 13
    }
}
