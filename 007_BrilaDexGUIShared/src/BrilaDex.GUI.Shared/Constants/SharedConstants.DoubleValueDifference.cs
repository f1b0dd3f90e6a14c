namespace BrilaDex.GUI.Shared.Constants
{
    public static partial class SharedConstants
    {
        /// <summary>
        /// Two control values closer than this are equal.
        /// </summary>
        public static double DoubleValueDifference
        {
            get { return 0.000001; }
        }
    }
}
