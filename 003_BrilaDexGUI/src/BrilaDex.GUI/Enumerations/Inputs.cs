namespace BrilaDex.GUI.Enumerations
{
    /// <summary>
    /// Each Input (Pin) is represented with its own entry here.
    /// The pin IDs are strongly typed.
    /// </summary>
    public enum Inputs
    {
        /// <summary>
        /// Values run contiguously from 0 to 24. UserInput_n equals 10 + n, for example UserInput_3
        /// = 13. Renumbering changes the pin each name refers to.
        /// </summary>
        Estop = 0,

        Estop2 = 1,

        Probing = 2,

        Stop = 3,

        Door = 4,

        THCUp = 5,

        THCDown = 6,

        THCAok = 7,

        OxyFlameSensor = 8,

        OxyExternalZLimitHigh = 9,

        UserInput_0 = 10,

        UserInput_1 = 11,

        UserInput_2 = 12,

        UserInput_3 = 13,

        UserInput_4 = 14,

        UserInput_5 = 15,

        UserInput_6 = 16,

        UserInput_7 = 17,

        UserInput_8 = 18,

        UserInput_9 = 19,

        UserInput_10 = 20,

        UserInput_11 = 21,

        UserInput_12 = 22,

        UserInput_13 = 23,

        UserInput_14 = 24
    }
}
