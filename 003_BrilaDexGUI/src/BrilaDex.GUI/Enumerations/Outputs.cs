/*
 * Numbers each output pin with consecutive values from 0 to 32, process outputs first, then state
 * and mode outputs, then fifteen user outputs.
 */
namespace BrilaDex.GUI.Enumerations
{
    public enum Outputs
    {
        Mist = 0,

        Flood = 1,

        THCTorch = 2,

        ThcRegLocked = 3,

        OxyFiringGas = 4,

        OxyFiringSpark = 5,

        OxyPreheatOxy = 6,

        OxyPreheatGas = 7,

        OxyCuttingOxy = 8,

        OxyRegUpOutput = 9,

        OxyRegDownOutput = 10,

        OxyActiveOutput = 11,

        /// <summary>
        /// Values 12 to 17 cover the three state outputs and the three mode outputs.
        /// </summary>
        EstopState = 12,

        IdleState = 13,

        RunningState = 14,

        MillingModeActive = 15,

        PlasmaModeActive = 16,

        OxyModeActive = 17,

        /// <summary>
        /// UserOutput_n has the value n + 18, so UserOutput_14 is 32.
        /// </summary>
        UserOutput_0 = 18,

        UserOutput_1 = 19,

        UserOutput_2 = 20,

        UserOutput_3 = 21,

        UserOutput_4 = 22,

        UserOutput_5 = 23,

        UserOutput_6 = 24,

        UserOutput_7 = 25,

        UserOutput_8 = 26,

        UserOutput_9 = 27,

        UserOutput_10 = 28,

        UserOutput_11 = 29,

        UserOutput_12 = 30,

        UserOutput_13 = 31,

        UserOutput_14 = 32
    }
}
