using System.Collections.Generic;

namespace BrilaDex.GUI.Shared.Constants
{
    public static partial class SharedConstants
    {
        /// <summary>
        /// Smallest main window, in device independent pixels.
        /// </summary>
        public static double MinWindowHeight => 600d;

        public static double MinWindowWidth => 800d;

        public static double MinWindowWidthForAdaptedModules => 1024d;

        /// <summary>
        /// Font size of a window wider than every media query.
        /// </summary>
        public static double MaxFontSize => 14d;

        /// <summary>
        /// Window width (up to) and the font size used there, smallest width first.
        /// </summary>
        public static IEnumerable<KeyValuePair<double, double>> MediaQueries => new[]
        {
            new KeyValuePair<double, double>(1024d, 11d),
            new KeyValuePair<double, double>(1366d, 12d),
            new KeyValuePair<double, double>(1920d, 13d)
        };
    }
}
