using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace BrilaDex.GUI.Plasma.Views
{
    /// <summary>
    /// Runs a command of the element's view model when the element raises an event, with the event's arguments as
    /// the command's parameter: the preset library's Loaded, focus, text and key commands take them. The view model
    /// is the first DataContext, from the element up, that has the command (a list item's is its list's).
    /// </summary>
    public class EventToCommand : Behavior<FrameworkElement>
    {
        private Delegate handler;
        private EventInfo eventInfo;

        public string EventName { get; set; }

        /// <summary>The name of the view model's command property.</summary>
        public string CommandName { get; set; }

        protected override void OnAttached()
        {
            eventInfo = AssociatedObject.GetType().GetEvent(EventName);
            handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, GetType().GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic));
            eventInfo.AddEventHandler(AssociatedObject, handler);
        }

        protected override void OnDetaching()
        {
            eventInfo?.RemoveEventHandler(AssociatedObject, handler);
        }

        private void OnEvent(object sender, EventArgs e)
        {
            for (DependencyObject element = AssociatedObject; element != null; element = VisualTreeHelper.GetParent(element))
            {
                var viewModel = (element as FrameworkElement)?.DataContext;
                if (viewModel?.GetType().GetProperty(CommandName)?.GetValue(viewModel) is ICommand command)
                {
                    if (command.CanExecute(e))
                        command.Execute(e);
                    return;
                }
            }
        }
    }
}
