// Stand-in for OxyPlot.Wpf's render context: draws an OxyPlot.Core model's lines, polygons and texts
// on a WPF DrawingContext (PlotView.OnRender).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace OxyPlot.Wpf
{
    internal class DrawingRenderContext : ClippingRenderContext
    {
        private readonly DrawingContext dc;

        public DrawingRenderContext(DrawingContext dc)
        {
            this.dc = dc;
            RendersToScreen = true;
        }

        internal static Brush ToBrush(OxyColor c) => c.IsVisible() ? new SolidColorBrush(Color.FromArgb(c.A, c.R, c.G, c.B)) : null;

        private static Pen ToPen(OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin)
        {
            if (!stroke.IsVisible() || thickness <= 0)
                return null;
            var pen = new Pen(ToBrush(stroke), thickness)
            {
                LineJoin = lineJoin == LineJoin.Round ? PenLineJoin.Round : lineJoin == LineJoin.Bevel ? PenLineJoin.Bevel : PenLineJoin.Miter
            };
            if (dashArray != null)
                pen.DashStyle = new DashStyle(dashArray.Select(d => d / thickness), 0);
            return pen;
        }

        private static Geometry ToGeometry(IList<ScreenPoint> points, bool closed)
        {
            var geometry = new StreamGeometry();
            using (var ctx = geometry.Open())
            {
                ctx.BeginFigure(new Point(points[0].X, points[0].Y), closed, closed);
                ctx.PolyLineTo(points.Skip(1).Select(p => new Point(p.X, p.Y)).ToList(), true, false);
            }
            return geometry;
        }

        public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, LineJoin lineJoin)
        {
            var pen = ToPen(stroke, thickness, dashArray, lineJoin);
            if (pen != null && points.Count > 1)
                dc.DrawGeometry(null, pen, ToGeometry(points, false));
        }

        public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, LineJoin lineJoin)
        {
            if (points.Count > 1)
                dc.DrawGeometry(ToBrush(fill), ToPen(stroke, thickness, dashArray, lineJoin), ToGeometry(points, true));
        }

        private static FormattedText Format(string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight)
        {
            var weight = FontWeight.FromOpenTypeWeight(fontWeight > 0 ? (int)fontWeight : 400);
            return new FormattedText(text ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(new FontFamily(fontFamily ?? "Segoe UI"), FontStyles.Normal, weight, FontStretches.Normal),
                fontSize > 0 ? fontSize : 12, ToBrush(fill) ?? Brushes.Transparent, 1.0);
        }

        public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight, double rotate, HorizontalAlignment halign, VerticalAlignment valign, OxySize? maxSize)
        {
            var formatted = Format(text, fill, fontFamily, fontSize, fontWeight);
            if (maxSize.HasValue && maxSize.Value.Width > 0 && maxSize.Value.Height > 0)
            {
                formatted.MaxTextWidth = maxSize.Value.Width;
                formatted.MaxTextHeight = maxSize.Value.Height;
            }
            double dx = halign == HorizontalAlignment.Center ? -formatted.Width / 2 : halign == HorizontalAlignment.Right ? -formatted.Width : 0;
            double dy = valign == VerticalAlignment.Middle ? -formatted.Height / 2 : valign == VerticalAlignment.Bottom ? -formatted.Height : 0;
            dc.PushTransform(new TranslateTransform(p.X, p.Y));
            dc.PushTransform(new RotateTransform(rotate));
            dc.DrawText(formatted, new Point(dx, dy));
            dc.Pop();
            dc.Pop();
        }

        public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
        {
            var formatted = Format(text, OxyColors.Black, fontFamily, fontSize, fontWeight);
            return new OxySize(formatted.Width, formatted.Height);
        }

        protected override void SetClip(OxyRect clippingRectangle) =>
            dc.PushClip(new RectangleGeometry(new Rect(clippingRectangle.Left, clippingRectangle.Top, clippingRectangle.Width, clippingRectangle.Height)));

        protected override void ResetClip() => dc.Pop();
    }
}
