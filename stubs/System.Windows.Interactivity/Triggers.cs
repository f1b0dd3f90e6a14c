// Stand-in for System.Windows.Interactivity (Blend SDK): Interaction.Triggers, EventTrigger and TriggerAction<T>,
// so that a view can hand an element's event to a command of its view model (MvvmLight's EventToCommand).
// Triggers and actions are Freezables held in the element's attached collection, as in the Blend SDK, so that
// their bindings find the element's DataContext.
using System.Collections.Specialized;
using System.Reflection;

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

        public TriggerCollection() : this(null)
        {
        }

        internal TriggerCollection(DependencyObject owner)
        {
            _owner = owner;
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (TriggerBase trigger in e.OldItems)
                    trigger.Detach();
            if (e.NewItems != null && _owner != null)
                foreach (TriggerBase trigger in e.NewItems)
                    trigger.Attach(_owner);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TriggerCollection();
        }
    }

    public class TriggerActionCollection : FreezableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore()
        {
            return new TriggerActionCollection();
        }
    }

    [Markup.ContentProperty("Actions")]
    public abstract class TriggerBase : Media.Animation.Animatable
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey =
            DependencyProperty.RegisterReadOnly("Actions", typeof(TriggerActionCollection), typeof(TriggerBase), new PropertyMetadata());

        protected TriggerBase()
        {
            SetValue(ActionsPropertyKey, new TriggerActionCollection());
        }

        public DependencyObject AssociatedObject { get; private set; }

        public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsPropertyKey.DependencyProperty);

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
            foreach (var action in Actions)
                action.CallInvoke(AssociatedObject, parameter);
        }
    }

    /// <summary>
    /// Runs its actions each time the associated element raises the event named EventName: a CLR event of the
    /// element, or an attached routed event named "Owner.Event" (e.g. Thumb.DragStarted) that reaches it.
    /// </summary>
    public class EventTrigger : TriggerBase
    {
        private Delegate _handler;
        private EventInfo _event;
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
            var onEvent = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);
            if (EventName.Contains(".") && AssociatedObject is UIElement element)
            {
                foreach (var routedEvent in EventManager.GetRoutedEvents())
                {
                    if (routedEvent.OwnerType.Name + "." + routedEvent.Name != EventName)
                        continue;
                    _routedEvent = routedEvent;
                    _handler = Delegate.CreateDelegate(routedEvent.HandlerType, this, onEvent);
                    element.AddHandler(routedEvent, _handler);
                    return;
                }
            }
            _event = AssociatedObject.GetType().GetEvent(EventName);
            if (_event == null)
                throw new ArgumentException("No event " + EventName + " on " + AssociatedObject.GetType().Name);
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this, onEvent);
            _event.AddEventHandler(AssociatedObject, _handler);
        }

        protected override void OnDetaching()
        {
            if (_routedEvent != null)
                ((UIElement)AssociatedObject).RemoveHandler(_routedEvent, _handler);
            if (_event != null)
                _event.RemoveEventHandler(AssociatedObject, _handler);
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

    public abstract class TriggerAction : Media.Animation.Animatable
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
