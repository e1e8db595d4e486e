/*
 * Reference-counted network-activity indicator: each Start adds one and each Stop removes one
 * under a lock, and after every change the count decides whether the bindable NetworkActivity
 * property is true and whether an ongoing system notification is posted or cancelled. Initialize
 * must be called with an Android context to build the notification and get the
 * NotificationManager; before that, the property still updates but nothing is shown. Posting and
 * cancelling are handed to the main thread.
 */
using System;

using Android.Content;
using Android.App;
using Android.Graphics;
using Android.Views;

using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Network
{
    public class NetworkActivityViewModel : MvxViewModel, INetworkActivity
    {
        readonly Object _synchObject = new Object();

        /// <summary>
        /// Count of open activities, changed only inside the lock. Above zero shows the indicator
        /// and zero or below hides it, so after an unmatched Stop the count is -1 and the next
        /// Start brings it to 0, which still hides.
        /// </summary>
        private int _numberOfActivites;
        private bool _networkActivity;

        private Context _context;
        private NotificationManager _manager;
        private int _icon;
        private Notification _notification;
        private PendingIntent _contentIntent;

        /// <summary>
        /// The same id is used for Notify and Cancel, so Cancel removes exactly the notification
        /// that Show posted.
        /// </summary>
        const int ACTIVITY_ID = 42;

        public override void Start()
        {
            lock (_synchObject)
            {
                _numberOfActivites++;
                UpdateNetworkIndicator();
            }
        }

        public void Stop()
        {
            lock (_synchObject)
            {
                _numberOfActivites--;
                UpdateNetworkIndicator();
            }
        }
        public bool NetworkActivity
        {
            get
            {
                return _networkActivity;
            }
            set
            {
                _networkActivity = value;
                RaisePropertyChanged(() => NetworkActivity);
            }
        }

        private void UpdateNetworkIndicator()
        {
            if (_numberOfActivites > 0)
            {
                this.NetworkActivity = true;
                ShowNetworkIndicator();
            }
            else
            {
                this.NetworkActivity = false;
                HideNetworkIndicator();
            }
        }

        private long When()
        {
            // Milliseconds since the Unix epoch, the timestamp form the Notification constructor
            // takes.
            return (long)((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds);
        }

        public void Initialize(Context context)
        {
            _context = context;

            _icon = 17301628;
            _contentIntent = PendingIntent.GetActivity(_context, 0, new Intent(), PendingIntentFlags.UpdateCurrent);

            _notification = new Notification(_icon, string.Empty, When());
            _notification.SetLatestEventInfo(context, "Draberen", "Network traffic", _contentIntent);
            _notification.Flags |= NotificationFlags.OngoingEvent; // Will show user ongoing event
            _notification.Flags |= NotificationFlags.NoClear; // Do not clear the notification
            _manager = (NotificationManager)context.GetSystemService(Context.NotificationService);
        }

        private void ShowNetworkIndicator()
        {
            InvokeOnMainThread(() =>
            {
                if (_manager != null && _notification != null)
                {
                    _manager.Notify(ACTIVITY_ID, _notification);
                }
            });
        }

        private void HideNetworkIndicator()
        {
            ViewDispatcher.RequestMainThreadAction(() =>
            {
                if (_manager != null && _notification != null)
                {
                    _manager.Cancel(ACTIVITY_ID);
                }
            });
        }
    }
}
