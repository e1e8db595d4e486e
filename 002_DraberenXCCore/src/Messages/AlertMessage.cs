/*
 * Messenger message carrying an alert title and text. Publish builds one and sends it through an
 * IMvxMessenger that is resolved once and cached in a static field, and receivers call
 * HandleMessage so that only the first handler acts on a given message instance.
 */
using System;

using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;

namespace Draberen.XC.Core.Messages
{
    public class AlertMessage : MvxMessage
    {
        public string Title { get; }
        public string Text { get; }
        private readonly object _lock = new object();
        private static IMvxMessenger _messenger;

        public AlertMessage(object sender, string header, string body)
            : base(sender)
        {
            Title = header;
            Text = body;
        }

        private bool _handled = false;
        public void HandleMessage(Action action)
        {
            lock (_lock)
            {
                if (!_handled)
                {
                    action();
                    // The flag is set only after action returns, so if action throws, the next
                    // caller runs its own action.
                    _handled = true;
                }
            }
        }

        /// <summary>
        /// Text comes before title here, and title defaults to "Error"; the constructor takes them
        /// the other way round.
        /// </summary>
        public static void Publish(object sender, string text, string title = "Error")
        {
            if (_messenger == null)
                _messenger = Mvx.Resolve<IMvxMessenger>();

            AlertMessage msg = new AlertMessage(sender, title, text);
            _messenger.Publish(msg);
        }
    }
}
