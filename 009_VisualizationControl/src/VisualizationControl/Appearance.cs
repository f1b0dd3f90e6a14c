namespace VisualizationControl
{
    internal static class Appearance
    {
        /// <summary>
        /// RGB(A) colours, 0..1, that the renderer draws with; ThemesManager sets them.
        /// </summary>
        internal static class VisualizationColors
        {
            public static float[] Background;
            public static float[] StandardItem;
            public static float[] TraverseItem;
            public static float[] StandardPassedItem;
            public static float[] Cone;
            public static float[] SoftLimits;
            public static float[] StarPoint;
        }
    }
}
