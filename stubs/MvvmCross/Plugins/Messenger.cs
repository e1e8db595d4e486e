// Stand-in for the MvvmCross 4.x Messenger plugin (MvvmCross.Plugins.Messenger): a hub with weak,
// strong and main-thread subscriptions.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            if (sender == null)
                throw new ArgumentNullException(nameof(sender));
            Sender = sender;
        }

        public object Sender { get; private set; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    /// <summary>Holds the subscribed action, so a weak subscription lives as long as its token.</summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _disposeMe;
        private readonly object[] _dependentObjects;

        public MvxSubscriptionToken(Guid id, Action disposeMe, params object[] dependentObjects)
        {
            Id = id;
            _disposeMe = disposeMe;
            _dependentObjects = dependentObjects;
        }

        public Guid Id { get; private set; }

        public void Dispose()
        {
            _disposeMe();
        }
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private enum Delivery
        {
            Direct,
            MainThread
        }

        private class Subscription
        {
            public Guid Id;
            public Delivery Delivery;
            public Action<object> Strong;
            public WeakReference<Action<object>> Weak;

            public Action<object> Action
            {
                get
                {
                    if (Strong != null)
                        return Strong;
                    Action<object> action;
                    return Weak.TryGetTarget(out action) ? action : null;
                }
            }
        }

        private readonly Dictionary<Type, List<Subscription>> _subscriptions = new Dictionary<Type, List<Subscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            // The tag is ignored here; in MvvmCross the hub keeps it so subscriptions can be
            // counted and listed by tag.
            return Add(deliveryAction, reference, Delivery.Direct);
        }

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
        {
            return Add(deliveryAction, reference, Delivery.MainThread);
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage
        {
            if (subscriptionToken == null)
                return;
            Remove(typeof(TMessage), subscriptionToken.Id);
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            // Delivers to subscribers of the message's runtime type and of every type it derives
            // from or implements; MvvmCross looks up subscribers of exactly one type, TMessage, or
            // the runtime type when TMessage is MvxMessage itself.
            foreach (var subscription in Current(message.GetType()))
            {
                var action = subscription.Action;
                if (action == null)
                    continue;
                switch (subscription.Delivery)
                {
                    case Delivery.MainThread:
                        MvxMainThreadDispatcher.Run(() => action(message));
                        break;
                    default:
                        action(message);
                        break;
                }
            }
        }

        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, Delivery delivery)
        {
            Action<object> action = message => deliveryAction((TMessage)message);
            var subscription = new Subscription { Id = Guid.NewGuid(), Delivery = delivery };
            if (reference == MvxReference.Strong)
                subscription.Strong = action;
            else
                subscription.Weak = new WeakReference<Action<object>>(action);
            lock (_subscriptions)
            {
                List<Subscription> list;
                if (!_subscriptions.TryGetValue(typeof(TMessage), out list))
                    _subscriptions[typeof(TMessage)] = list = new List<Subscription>();
                list.Add(subscription);
            }
            return new MvxSubscriptionToken(subscription.Id, () => Remove(typeof(TMessage), subscription.Id), action);
        }

        private void Remove(Type messageType, Guid id)
        {
            lock (_subscriptions)
            {
                List<Subscription> list;
                if (_subscriptions.TryGetValue(messageType, out list))
                    list.RemoveAll(s => s.Id == id);
            }
        }

        /// <summary>The live subscriptions for this message type and its base types; dead weak ones are dropped.</summary>
        private List<Subscription> Current(Type messageType)
        {
            lock (_subscriptions)
            {
                var result = new List<Subscription>();
                foreach (var pair in _subscriptions.Where(p => p.Key.IsAssignableFrom(messageType)))
                {
                    // Dead weak subscriptions are dropped on every publish here; MvvmCross
                    // schedules a purge only after a delivery finds a collected action.
                    pair.Value.RemoveAll(s => s.Action == null);
                    result.AddRange(pair.Value);
                }
                return result;
            }
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IMvxMessenger>())
                Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
        }
    }
}
