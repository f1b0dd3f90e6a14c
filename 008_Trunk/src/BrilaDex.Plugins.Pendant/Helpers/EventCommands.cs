using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace BrilaDex.Plugins.Pendant.Helpers
{
    /// <summary>
    /// Runs a view model's command on a control's event: a selection's change and the mouse entering or leaving a control
    /// (with CommandParameter), a window's Loaded and a slider thumb's drag (with the event's arguments).
    /// </summary>
    public static class EventCommands
    {
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(EventCommands));

        public static readonly DependencyProperty SelectionChangedCommandProperty =
            DependencyProperty.RegisterAttached("SelectionChangedCommand", typeof(ICommand), typeof(EventCommands),
                new PropertyMetadata(null, (d, e) => Hook(d, e, s => ((Selector)s).SelectionChanged += (o, a) => Run(o, SelectionChangedCommandProperty, null))));

        public static readonly DependencyProperty MouseEnterCommandProperty =
            DependencyProperty.RegisterAttached("MouseEnterCommand", typeof(ICommand), typeof(EventCommands),
                new PropertyMetadata(null, (d, e) => Hook(d, e, s => ((UIElement)s).MouseEnter += (o, a) => Run(o, MouseEnterCommandProperty, null))));

        public static readonly DependencyProperty MouseLeaveCommandProperty =
            DependencyProperty.RegisterAttached("MouseLeaveCommand", typeof(ICommand), typeof(EventCommands),
                new PropertyMetadata(null, (d, e) => Hook(d, e, s => ((UIElement)s).MouseLeave += (o, a) => Run(o, MouseLeaveCommandProperty, null))));

        public static readonly DependencyProperty LoadedCommandProperty =
            DependencyProperty.RegisterAttached("LoadedCommand", typeof(ICommand), typeof(EventCommands),
                new PropertyMetadata(null, (d, e) => Hook(d, e, s => ((FrameworkElement)s).Loaded += (o, a) => Run(o, LoadedCommandProperty, a))));

        public static readonly DependencyProperty DragCompletedCommandProperty =
            DependencyProperty.RegisterAttached("DragCompletedCommand", typeof(ICommand), typeof(EventCommands),
                new PropertyMetadata(null, (d, e) => Hook(d, e, s => ((Slider)s).AddHandler(Thumb.DragCompletedEvent,
                    new DragCompletedEventHandler((o, a) => Run(o, DragCompletedCommandProperty, a))))));

        public static object GetCommandParameter(DependencyObject d) => d.GetValue(CommandParameterProperty);
        public static void SetCommandParameter(DependencyObject d, object value) => d.SetValue(CommandParameterProperty, value);
        public static ICommand GetSelectionChangedCommand(DependencyObject d) => (ICommand)d.GetValue(SelectionChangedCommandProperty);
        public static void SetSelectionChangedCommand(DependencyObject d, ICommand value) => d.SetValue(SelectionChangedCommandProperty, value);
        public static ICommand GetMouseEnterCommand(DependencyObject d) => (ICommand)d.GetValue(MouseEnterCommandProperty);
        public static void SetMouseEnterCommand(DependencyObject d, ICommand value) => d.SetValue(MouseEnterCommandProperty, value);
        public static ICommand GetMouseLeaveCommand(DependencyObject d) => (ICommand)d.GetValue(MouseLeaveCommandProperty);
        public static void SetMouseLeaveCommand(DependencyObject d, ICommand value) => d.SetValue(MouseLeaveCommandProperty, value);
        public static ICommand GetLoadedCommand(DependencyObject d) => (ICommand)d.GetValue(LoadedCommandProperty);
        public static void SetLoadedCommand(DependencyObject d, ICommand value) => d.SetValue(LoadedCommandProperty, value);
        public static ICommand GetDragCompletedCommand(DependencyObject d) => (ICommand)d.GetValue(DragCompletedCommandProperty);
        public static void SetDragCompletedCommand(DependencyObject d, ICommand value) => d.SetValue(DragCompletedCommandProperty, value);

        private static void Hook(DependencyObject d, DependencyPropertyChangedEventArgs e, System.Action<DependencyObject> subscribe)
        {
            if (e.OldValue == null && e.NewValue != null)
                subscribe(d);
        }

        private static void Run(object sender, DependencyProperty commandProperty, object eventArgs)
        {
            var element = (DependencyObject)sender;
            var command = (ICommand)element.GetValue(commandProperty);
            var parameter = eventArgs ?? GetCommandParameter(element);
            if (command != null && command.CanExecute(parameter))
                command.Execute(parameter);
        }
    }
}
