namespace BrilaDex.GUI.Shared.Constants
{
    public static partial class SharedConstants
    {
        /// <summary>
        /// Decimals a number is shown with when the converter (BrilaDex.GUI's TextToDoubleConverter) is given none.
        /// </summary>
        public const int RoundToNumber = 3;
    }
}
