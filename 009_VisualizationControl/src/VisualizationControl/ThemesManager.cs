/*
 * Applies a colour theme to the visualization. A Theme carries six WPF colours. ApplyTheme queues
 * the background change on the user control's dispatcher. It then writes the colours as normalized
 * RGB float arrays into the shared Appearance.VisualizationColors.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace VisualizationControl
{
    public static class ThemesManager
    {
        /// <summary>
        /// Alpha channels of these colours are not read by ApplyTheme; only R, G and B are used.
        /// </summary>
        public class Theme
        {
            public Color BackgroundColor;
            public Color StandardItemColor;
            public Color TraverseItemColor;
            public Color ConeColor;

            public Color SoftLimitsColor;
            public Color StarPointColor;

            public Theme(
                Color BackgroundColor,
                Color StandardItemColor,
                Color TraverseItemColor,
                Color ConeColor,
                Color SoftLimitsColor,
                Color StarPointColor
                )
            {
                this.BackgroundColor = BackgroundColor;
                this.StandardItemColor = StandardItemColor;
                this.TraverseItemColor = TraverseItemColor;
                this.ConeColor = ConeColor;
                this.SoftLimitsColor = SoftLimitsColor;
                this.StarPointColor = StarPointColor;
            }
        }
        internal static void ApplyTheme(Theme theme, OptimizedControl optimizedControl, VisualizationUserControl userControl)
        {
            // BeginInvoke returns at once, so the background changes later on the UI thread while
            // the float arrays below are set immediately on the calling thread.
            userControl.Dispatcher.BeginInvoke((Action)(() =>
            {
                SetBackgroundColor(optimizedControl, userControl, theme.BackgroundColor.R, theme.BackgroundColor.G, theme.BackgroundColor.B);
            }), new object[0]);

            // Each byte channel is divided by 255 to map it into 0..1; for example, R = 128
            // becomes about 0.502.
            Appearance.VisualizationColors.Background = new float[] { theme.BackgroundColor.R / 255f, theme.BackgroundColor.G / 255f, theme.BackgroundColor.B / 255f };
            Appearance.VisualizationColors.StandardItem = new float[] { theme.StandardItemColor.R / 255f, theme.StandardItemColor.G / 255f, theme.StandardItemColor.B / 255f };
            Appearance.VisualizationColors.TraverseItem = new float[] { theme.TraverseItemColor.R / 255f, theme.TraverseItemColor.G / 255f, theme.TraverseItemColor.B / 255f };
            // The passed-item colour reuses ConeColor as plain RGB, while the cone gets the same
            // RGB plus an alpha of 0.5.
            Appearance.VisualizationColors.StandardPassedItem = new float[] { theme.ConeColor.R / 255f, theme.ConeColor.G / 255f, theme.ConeColor.B / 255f };
            Appearance.VisualizationColors.Cone = new float[] { theme.ConeColor.R / 255f, theme.ConeColor.G / 255f, theme.ConeColor.B / 255f, 0.5f };

            Appearance.VisualizationColors.SoftLimits = new float[] { theme.SoftLimitsColor.R / 255f, theme.SoftLimitsColor.G / 255f, theme.SoftLimitsColor.B / 255f };

            Appearance.VisualizationColors.StarPoint = new float[] { theme.StarPointColor.R / 255f, theme.StarPointColor.G / 255f, theme.StarPointColor.B / 255f };

        }

        /// <summary>
        /// Sets one colour on both the System.Drawing BackColor of OptimizedControl and the WPF
        /// Background brush; setting the WPF brush requires the UI thread, which ApplyTheme
        /// provides through the dispatcher.
        /// </summary>
        static void SetBackgroundColor(OptimizedControl optimizedControl, VisualizationUserControl userControl, byte r, byte g, byte b)
        {
            optimizedControl.BackColor = System.Drawing.Color.FromArgb(r, g, b);
            userControl.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(r, g, b));
        }

    }
}
