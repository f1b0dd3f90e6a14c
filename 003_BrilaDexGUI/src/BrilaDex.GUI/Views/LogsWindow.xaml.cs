/*
 * Code-behind for a log window: on becoming visible it scrolls the log list to its last entry, and
 * thumb drag handlers resize the window by the drag deltas, ignoring any change that would leave
 * width or height at 10 or less.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace BrilaDex.GUI.Views
{
    /// <summary>
    /// Логика взаимодействия для LogsWindow.xaml
    /// </summary>
    public partial class ServerLogsWindow
    {
        /// <summary>
        /// Width and height change only if the result stays above this.
        /// </summary>
        private readonly double _minSize = 10;

        public ServerLogsWindow()
        {
            InitializeComponent();
        }

        private void GdMain_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Автоскролл списка логов при открытии окна
            if (IsVisible)
            {
                // Guards the empty list, where Items.Count - 1 would be -1.
                if (LogList.Items.Count > 0)
                    LogList.ScrollIntoView(LogList.Items[LogList.Items.Count - 1]);
            }
        }

        private void MiddleThumbRowResize_OnDragStarted(object sender, DragDeltaEventArgs e)
        {
            // Example: width 300 and horizontal change -295 give 5, which is not above 10, so the
            // width stays 300.
            if (Width + e.HorizontalChange > _minSize)
            {
                Width += e.HorizontalChange;
            }

            if (Height + e.VerticalChange > _minSize)
            {
                Height += e.VerticalChange;
            }
        }

        private void MiddleThumbRowResize_OnDragCompleted(object sender, DragDeltaEventArgs e)
        {
            if (Width + e.HorizontalChange > _minSize)
            {
                Width += e.HorizontalChange;
            }
        }

        private void TopRightThumbRowResize_OnDragCompleted(object sender, DragDeltaEventArgs e)
        {
            if (Height + e.VerticalChange > _minSize)
            {
                Height += e.VerticalChange;
            }
        }
    }
}
