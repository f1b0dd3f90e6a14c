using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace BrilaDex.GUI.Shared.Helpers
{
    /// <summary>
    /// Keeps a child window at the same offset from its target element's window when that window moves.
    /// </summary>
    public class AutoRepositionWindowBehavior : Behavior<Window>
    {
        private Window _targetWindow;
        private Point _lastTargetPosition;

        public FrameworkElement TargetElement
        {
            get { return _targetWindow; }
            set
            {
                if (_targetWindow != null)
                    _targetWindow.LocationChanged -= OnTargetLocationChanged;
                _targetWindow = value == null ? null : value as Window ?? Window.GetWindow(value);
                if (_targetWindow == null)
                    return;
                _lastTargetPosition = new Point(_targetWindow.Left, _targetWindow.Top);
                _targetWindow.LocationChanged += OnTargetLocationChanged;
            }
        }

        /// <summary>
        /// The element the window is opened from, under the name MainWindowViewModel (DALLATO piece) sets it.
        /// </summary>
        public FrameworkElement Target
        {
            get { return TargetElement; }
            set { TargetElement = value; }
        }

        private void OnTargetLocationChanged(object sender, EventArgs e)
        {
            if (AssociatedObject == null)
                return;
            AssociatedObject.Left += _targetWindow.Left - _lastTargetPosition.X;
            AssociatedObject.Top += _targetWindow.Top - _lastTargetPosition.Y;
            _lastTargetPosition = new Point(_targetWindow.Left, _targetWindow.Top);
        }

        protected override void OnDetaching()
        {
            TargetElement = null;
        }
    }

    /// <summary>
    /// Closes a child window when the user clicks in its outside window anywhere but on the dead zone (the element that opened it).
    /// </summary>
    public class CloseWindowWhenClickOutsideRenderingBehavior : Behavior<Window>
    {
        private Window _outsideWindow;

        public FrameworkElement DeadZone { get; set; }

        /// <summary>
        /// The element the window was opened from: clicks on it don't close the window, clicks elsewhere in its window do.
        /// </summary>
        public FrameworkElement TargetElement
        {
            get { return DeadZone; }
            set
            {
                DeadZone = value;
                OutsideWindow = value == null ? null : Window.GetWindow(value);
            }
        }

        /// <summary>
        /// The element the window is opened from, under the name MainWindowViewModel (DALLATO piece) sets it.
        /// </summary>
        public FrameworkElement Target
        {
            get { return TargetElement; }
            set { TargetElement = value; }
        }

        public Window OutsideWindow
        {
            get { return _outsideWindow; }
            set
            {
                if (_outsideWindow != null)
                    _outsideWindow.PreviewMouseDown -= OnOutsideMouseDown;
                _outsideWindow = value;
                if (_outsideWindow != null)
                    _outsideWindow.PreviewMouseDown += OnOutsideMouseDown;
            }
        }

        private void OnOutsideMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (AssociatedObject == null || (DeadZone != null && DeadZone.IsMouseOver))
                return;
            OutsideWindow = null;
            AssociatedObject.Close();
        }

        protected override void OnDetaching()
        {
            OutsideWindow = null;
        }
    }
}
