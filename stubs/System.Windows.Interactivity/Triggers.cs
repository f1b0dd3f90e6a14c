// Stand-in for System.Windows.Interactivity (Blend SDK): Interaction.Triggers, EventTrigger and TriggerAction<T>,
// as the views use them to hand an element's events to view-model commands (with MvvmLight's EventToCommand).
// Triggers and actions are Freezables held in the element's trigger collection, so their bindings resolve
// against the element's DataContext and names.
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;

namespace System.Windows.Interactivity
{
    public static partial class Interaction
    {
        private static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(TriggerCollection), typeof(Interaction));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection(obj);
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }

    public class TriggerCollection : FreezableCollection<TriggerBase>
    {
        private readonly DependencyObject _owner;

        internal TriggerCollection(DependencyObject owner)
        {
            _owner = owner;
            ((INotifyCollectionChanged)this).CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (TriggerBase trigger in e.NewItems)
                        trigger.Attach(_owner);
                if (e.OldItems != null)
                    foreach (TriggerBase trigger in e.OldItems)
                        trigger.Detach();
            };
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TriggerCollection(null);
        }
    }

    public class TriggerActionCollection : FreezableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore()
        {
            return new TriggerActionCollection();
        }
    }

    [ContentProperty("Actions")]
    public abstract class TriggerBase : Freezable
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey =
            DependencyProperty.RegisterReadOnly("Actions", typeof(TriggerActionCollection), typeof(TriggerBase), null);

        protected TriggerBase()
        {
            SetValue(ActionsPropertyKey, new TriggerActionCollection());
        }

        public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsPropertyKey.DependencyProperty);

        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }

        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in Actions)
                action.CallInvoke(AssociatedObject, parameter);
        }
    }

    /// <summary>
    /// Invokes its actions, with the event's arguments, each time the associated element raises the named event:
    /// one of its own events, or a routed event that reaches it, named with its owner (e.g. "Thumb.DragStarted").
    /// </summary>
    public class EventTrigger : TriggerBase
    {
        private EventInfo _event;
        private Delegate _handler;
        private RoutedEvent _routedEvent;

        public EventTrigger()
        {
        }

        public EventTrigger(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; set; }

        protected override void OnAttached()
        {
            _event = AssociatedObject.GetType().GetEvent(EventName);
            if (_event == null)
            {
                _routedEvent = EventManager.GetRoutedEvents().FirstOrDefault(r => r.OwnerType.Name + "." + r.Name == EventName);
                if (_routedEvent == null || !(AssociatedObject is UIElement))
                    throw new ArgumentException("No event " + EventName + " on " + AssociatedObject.GetType().Name);
                _handler = new RoutedEventHandler(OnEvent);
                ((UIElement)AssociatedObject).AddHandler(_routedEvent, _handler);
                return;
            }
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this,
                typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance));
            _event.AddEventHandler(AssociatedObject, _handler);
        }

        protected override void OnDetaching()
        {
            if (_event != null)
                _event.RemoveEventHandler(AssociatedObject, _handler);
            if (_routedEvent != null)
                ((UIElement)AssociatedObject).RemoveHandler(_routedEvent, _handler);
            _event = null;
            _routedEvent = null;
        }

        private void OnEvent(object sender, EventArgs e)
        {
            InvokeActions(e);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new EventTrigger();
        }
    }

    public abstract class TriggerAction : Freezable
    {
        public DependencyObject AssociatedObject { get; private set; }

        internal void CallInvoke(DependencyObject associatedObject, object parameter)
        {
            AssociatedObject = associatedObject;
            Invoke(parameter);
        }

        protected abstract void Invoke(object parameter);
    }

    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        public new T AssociatedObject => (T)base.AssociatedObject;
    }
}
