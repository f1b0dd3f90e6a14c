// Stand-in for ColorPickerLib's ColorPicker (ColorPickerLib.Controls): a drop-down of colour swatches (the named
// WPF colours, plus the colour set from outside) whose SelectedColor dependency property binds both ways.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ColorPickerLib.Controls
{
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register(nameof(SelectedColor), typeof(Color), typeof(ColorPicker),
                new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((ColorPicker)d).Select((Color)e.NewValue)));

        private readonly ObservableCollection<SolidColorBrush> swatches = new ObservableCollection<SolidColorBrush>(
            typeof(Colors).GetProperties().Select(p => new SolidColorBrush((Color)p.GetValue(null))));

        public ColorPicker()
        {
            var swatch = new FrameworkElementFactory(typeof(Rectangle));
            swatch.SetValue(WidthProperty, 40.0);
            swatch.SetValue(HeightProperty, 14.0);
            swatch.SetBinding(Shape.FillProperty, new System.Windows.Data.Binding());
            ItemTemplate = new DataTemplate { VisualTree = swatch };
            ItemsSource = swatches;
            Select(SelectedColor);
        }

        /// <summary>
        /// The colour picked.
        /// </summary>
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem is SolidColorBrush brush)
                SelectedColor = brush.Color;
        }

        private void Select(Color color)
        {
            var brush = swatches.FirstOrDefault(b => b.Color == color);
            if (brush == null)
                swatches.Insert(0, brush = new SolidColorBrush(color));
            SelectedItem = brush;
        }
    }
}
