// Stand-in for MvvmLightLibs' Messenger and NotificationMessage (GalaSoft.MvvmLight.Messaging), not served.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalaSoft.MvvmLight.Messaging
{
    public class NotificationMessage
    {
        public object Sender { get; }
        public string Notification { get; }

        public NotificationMessage(object sender, string notification)
        {
            Sender = sender;
            Notification = notification;
        }
    }

    public class Messenger
    {
        private class Subscription
        {
            public object Token;
            public Type MessageType;
            public Delegate Action;
        }

        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public static Messenger Default { get; } = new Messenger();

        public void Register<TMessage>(object recipient, object token, Action<TMessage> action)
        {
            lock (_subscriptions)
                _subscriptions.Add(new Subscription
                {
                    Token = token,
                    MessageType = typeof(TMessage),
                    Action = action
                });
        }

        public void Send<TMessage>(TMessage message, object token)
        {
            List<Subscription> targets;
            lock (_subscriptions)
                targets = _subscriptions.Where(s => s.MessageType == typeof(TMessage) && Equals(s.Token, token)).ToList();
            foreach (var s in targets)
                ((Action<TMessage>)s.Action)(message);
        }
    }
}
