// Stand-in for OxyPlot.Wpf's PlotView: a control holding an OxyPlot.Core PlotModel (Model) and its controller,
// which draws the model with the WPF drawing context whenever the model invalidates the plot.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using OxyPlot;

[assembly: XmlnsDefinition("http://oxyplot.org/wpf", "OxyPlot.Wpf")]

namespace OxyPlot.Wpf
{
    public class PlotView : Control, IPlotView
    {
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.Register(nameof(Model), typeof(PlotModel), typeof(PlotView),
                new PropertyMetadata(null, (d, e) => ((PlotView)d).OnModelChanged((PlotModel)e.OldValue, (PlotModel)e.NewValue)));

        private IController defaultController;
        private bool updateData = true;

        public PlotModel Model
        {
            get { return (PlotModel)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }

        public IController Controller { get; set; }

        public IController ActualController => Controller ?? (defaultController ?? (defaultController = new PlotController()));

        public PlotModel ActualModel => Model;

        Model IView.ActualModel => Model;

        public OxyRect ClientArea => new OxyRect(0, 0, ActualWidth, ActualHeight);

        public void InvalidatePlot(bool updateData = true)
        {
            this.updateData |= updateData;
            if (Dispatcher.CheckAccess())
                InvalidateVisual();
            else
                Dispatcher.BeginInvoke(new System.Action(InvalidateVisual));
        }

        private void OnModelChanged(PlotModel oldModel, PlotModel newModel)
        {
            ((IPlotModel)oldModel)?.AttachPlotView(null);
            ((IPlotModel)newModel)?.AttachPlotView(this);
            InvalidatePlot();
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            var model = (IPlotModel)Model;
            if (model == null || ActualWidth <= 0 || ActualHeight <= 0)
                return;
            model.Update(updateData);
            updateData = false;
            if (model.Background.IsVisible())
                dc.DrawRectangle(DrawingRenderContext.ToBrush(model.Background), null, new Rect(0, 0, ActualWidth, ActualHeight));
            model.Render(new DrawingRenderContext(dc), ClientArea);
        }

        // No mouse, key or touch input is handed to the controller, so the model never asks for a tracker,
        // zoom rectangle or cursor.
        public void ShowTracker(TrackerHitResult trackerHitResult) { }
        public void HideTracker() { }
        public void ShowZoomRectangle(OxyRect rectangle) { }
        public void HideZoomRectangle() { }
        public void SetCursorType(CursorType cursorType) { }

        public void SetClipboardText(string text) => Clipboard.SetText(text);
    }
}
