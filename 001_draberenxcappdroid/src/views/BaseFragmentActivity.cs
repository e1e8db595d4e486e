/*
 * Shared base for MvvmCross fragment activities whose view model is a BaseNavigationViewModel. In
 * its constructor it subscribes to error and alert messages on the main thread, and OnDestroy
 * releases those subscriptions. Both view-inflation hooks pass each tag name to
 * SetCustomTypeFaceIfNeeded, which rebuilds plain text widgets with one cached typeface.
 * ShowInfoDialog shows at most one blocking info dialog at a time.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.ViewModels;
using draberen.xc.app.droid.views.baseviews;
using draberen.xc.app.droid.views.frags;
using Android.Support.V4.App;

namespace draberen.xc.app.droid.views
{
    /// <summary>
    /// Base for fragment screens: routes every ErrorMessage to an error popup, every AlertMessage to an alert, and swaps in the app
    /// typeface for plain TextView, EditText and Button tags.
    /// </summary>
    public abstract class BaseFragmentActivity<TViewModel> : MvxFragmentActivity where TViewModel : BaseNavigationViewModel
    {
        /// <summary>
        /// Replaced on each error, so it holds only the most recently shown error fragment.
        /// </summary>
        private ErrorMessageFragment _errorDialog;
        /// <summary>
        /// The subscription tokens are kept in fields because the MvvmCross messenger keeps a
        /// subscription only while its token is referenced.
        /// </summary>
        private MvxSubscriptionToken _errorToken;
        private MvxSubscriptionToken _alertToken;

        private readonly object _dialogSynch = new object();
        /// <summary>
        /// Fetched once from the first inflated view and reused for every later TextView, EditText
        /// and Button.
        /// </summary>
        private Typeface _draberenTypefaceRegular;

        /// <summary>
        /// Resolved from the IoC container on first use and cached in _messenger, so the
        /// constructor can use it before OnCreate.
        /// </summary>
        protected IMvxMessenger Messenger
        {
            get
            {
                _messenger = _messenger ?? Mvx.Resolve<IMvxMessenger>();
                return _messenger;
            }
        }

        private IMvxMessenger _messenger;
        /// <summary>
        /// True while an info dialog is open; a ShowInfoDialog call made meanwhile is dropped, not
        /// queued.
        /// </summary>
        private bool _showingInfo;
        private AlertDialog _infoDialog;

        /// <summary>
        /// Subscribing here means messages are handled from the moment the activity object exists,
        /// and SubscribeOnMainThread lets the handlers touch views.
        /// </summary>
        protected BaseFragmentActivity()
        {
            // listen for errors
            _errorToken = Messenger.SubscribeOnMainThread<ErrorMessage>(OnError);
            _alertToken = Messenger.SubscribeOnMainThread<AlertMessage>(OnAlert);
        }

        /// <summary>
        /// Android calls both OnCreateView overloads during inflation, and each does the same
        /// typeface caching and tag check.
        /// </summary>
        public override View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            View view = base.OnCreateView(parent, name, context, attrs);

            if (_draberenTypefaceRegular == null)
            {
                _draberenTypefaceRegular = new TypefaceFactory().ObtainTypeface(view, false);
            }

            return SetCustomTypeFaceIfNeeded(name, attrs, view);
        }

        public override View OnCreateView(string name, Context context, IAttributeSet attrs)
        {
            View view = base.OnCreateView(name, context, attrs);

            if (_draberenTypefaceRegular == null)
            {
                _draberenTypefaceRegular = new TypefaceFactory().ObtainTypeface(view, false);
            }

            return SetCustomTypeFaceIfNeeded(name, attrs, view);
        }

        /// <summary>
        /// Only an exact, unqualified tag name matches, so names such as android.widget.TextView or
        /// custom subclasses keep the view the base built. On a match the base view is discarded
        /// and a new widget is built from the same attrs, so its XML attributes still apply. For
        /// example, "Button" yields a new Button with the cached typeface, while "ImageView"
        /// returns the base view unchanged.
        /// </summary>
        protected View SetCustomTypeFaceIfNeeded(string name, IAttributeSet attrs, View view)
        {
            View customView = null;
            if ("TextView".Equals(name))
            {
                customView = new TextView(this, attrs);
                ((TextView)customView).SetTypeface(_draberenTypefaceRegular, TypefaceStyle.Normal);
            }
            else if ("EditText".Equals(name))
            {
                customView = new EditText(this, attrs);
                ((EditText)customView).SetTypeface(_draberenTypefaceRegular, TypefaceStyle.Normal);
            }
            else if ("Button".Equals(name))
            {
                customView = new Button(this, attrs);
                ((Button)customView).SetTypeface(_draberenTypefaceRegular, TypefaceStyle.Normal);
            }

            return (customView == null) ? view : customView;
        }

        /// <summary>
        /// Unsubscribing before the base teardown stops handlers from running against a destroyed
        /// activity. Clearing _errorToken makes a second call skip this block.
        /// </summary>
        protected override void OnDestroy()
        {
            if (_errorToken != null)
            {
                Messenger.Unsubscribe<ErrorMessage>(_errorToken);
                _errorToken = null;
                Messenger.Unsubscribe<AlertMessage>(_alertToken);
            }

            base.OnDestroy();
        }

        /// <summary>
        /// A new fragment is created for each message, so errors that arrive together each get
        /// their own dialog under the same tag.
        /// </summary>
        private void OnError(ErrorMessage message)
        {
			_errorDialog = new ErrorMessageFragment(this, message);
            _errorDialog.Show(SupportFragmentManager, "ErrorMessageDialog");
        }

        /// <summary>
        /// Every open screen gets the message; HandleMessage lets only the first show the alert.
        /// </summary>
        private void OnAlert(AlertMessage message)
        {
            message.HandleMessage(() => GuiUtils.Alert(message.Text, message.Title));
        }

        /// <summary>
        /// Returning true lets the options menu be shown, although nothing is added to it here.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        /// <summary>
        /// Returning false tells Android the item was not handled here.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        /// <summary>
        /// Hides the base property behind a typed one. The cast throws if the bound view model is
        /// not a TViewModel.
        /// </summary>
        public new TViewModel ViewModel
        {
            get { return (TViewModel) base.ViewModel; }
            set { base.ViewModel = value; }
        }

        public void ShowInfoDialog(string title, string message, Func<Task> tryAgain)
        {
            // Holding the lock makes the check and set of _showingInfo atomic for concurrent
            // callers.
            lock (_dialogSynch)
            {
                if (!_showingInfo)
                {
                    _showingInfo = true;

                    var builder = new AlertDialog.Builder(this);
                    builder.SetTitle(title);
                    builder.SetMessage(message);

                    // The presence of a tryAgain callback decides both the button label and
                    // whether anything runs after the dialog closes.
                    var text = tryAgain != null ? "Try again" : "OK";

                    builder.SetPositiveButton(text, async (s, a) =>
                    {
                        // The flag is cleared before tryAgain is awaited, so the retry can call
                        // ShowInfoDialog again and open a fresh dialog.
                        _infoDialog.Dismiss();
                        _showingInfo = false;
                        _infoDialog = null;

                        if (tryAgain != null)
                        {
                            await tryAgain();
                        }
                    });

                    // Back presses and outside taps can't close the dialog, so the positive button
                    // is the only way _showingInfo is reset.
                    builder.SetCancelable(false);

                    _infoDialog = builder.Create();
                    _infoDialog.SetCancelable(false);
                    _infoDialog.SetCanceledOnTouchOutside(false);
                    _infoDialog.Show();
                }
            }
        }
    }
}
