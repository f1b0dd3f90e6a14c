using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace BrilaDex.GUI.Shared.Views
{
    /// <summary>
    /// Busy indicator of the data-updating dialogs (stDataUpdating): an arc in the foreground brush
    /// that turns while the control is shown.
    /// </summary>
    public class ProgressCircle : FrameworkElement
    {
        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register(nameof(Foreground), typeof(Brush), typeof(ProgressCircle),
                new FrameworkPropertyMetadata(Brushes.SteelBlue, FrameworkPropertyMetadataOptions.AffectsRender));

        private readonly RotateTransform rotation = new RotateTransform();

        public ProgressCircle()
        {
            MinWidth = MinHeight = 24;
            RenderTransformOrigin = new Point(0.5, 0.5);
            RenderTransform = rotation;
            IsVisibleChanged += (s, e) => rotation.BeginAnimation(RotateTransform.AngleProperty, IsVisible
                ? new DoubleAnimation(0, 360, new Duration(TimeSpan.FromSeconds(1))) { RepeatBehavior = RepeatBehavior.Forever }
                : null);
        }

        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        protected override void OnRender(DrawingContext dc)
        {
            double thickness = Math.Max(2, Math.Min(ActualWidth, ActualHeight) / 8);
            double radius = (Math.Min(ActualWidth, ActualHeight) - thickness) / 2;
            if (radius <= 0)
                return;
            var center = new Point(ActualWidth / 2, ActualHeight / 2);
            var arc = new StreamGeometry();
            using (var ctx = arc.Open())
            {
                ctx.BeginFigure(new Point(center.X, center.Y - radius), false, false);
                ctx.ArcTo(new Point(center.X - radius, center.Y), new Size(radius, radius), 0, true, SweepDirection.Clockwise, true, false);
            }
            dc.DrawGeometry(null, new Pen(Foreground, thickness) { StartLineCap = PenLineCap.Round, EndLineCap = PenLineCap.Round }, arc);
        }
    }
}
