/*
 * Runs the main ski-list screen: it shows the user's skis, selects a ski when an NFC tag is
 * scanned, and opens the login, registration and prompt dialogs when UserViewModel raises request
 * properties. OnViewModelSet builds the layout, hooks the PropertyChanged handlers and registers
 * an adapter-state receiver. OnResume subscribes to user and factory-ski messages and turns on NFC
 * foreground dispatch, and OnPause undoes both, so tags and messages are handled only while the
 * screen is in front. OnNewIntent, CheckNfcEnabled and NfcAdapterChangedBroadcastReceiver all
 * write IsNfcAvailable on the same view model.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Nfc;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Draberen.XC.Core.Converters;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.Stores;
using Draberen.XC.Core.ViewModels;
using draberen.xc.app.droid.Helpers;
using draberen.xc.app.droid.views.adapters;
using draberen.xc.app.droid.views.dialogs;
using draberen.xc.app.droid.views.frags;
using SolteVan.Common.Models.DTO;

namespace draberen.xc.app.droid.views
{
    /// <summary>
    /// SingleTop matters because the foreground-dispatch intent built in EnableNfcMode targets this
    /// class with the SingleTop flag, so a scanned tag reaches OnNewIntent of the running instance
    /// instead of starting a new one. The intent filter lets an NDEF message of ViewMimeType launch
    /// this activity.
    /// </summary>
    [Activity(Label = "My Draberen",
        NoHistory = false,
        LaunchMode = LaunchMode.SingleTop,
        ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { NfcAdapter.ActionNdefDiscovered }, DataMimeType = MyDraberenView.ViewMimeType, Categories = new[] { Intent.CategoryDefault })]
    public class MyDraberenView : BaseFragmentActivity<MyDraberenViewModel>
    {
        // Must stay a compile-time constant because the IntentFilter attribute above refers to it.
        public const string ViewMimeType = "application/vnd.draberen.xc.app.droid";

        // Created here in OnViewModelSet, not by the framework; its PropertyChanged events drive
        // all the user dialogs.
        private UserViewModel UserViewModel { get; set; }
        private readonly string _rfidString = string.Empty;
        private NfcAdapter _nfcAdapter;

        // Both tokens are replaced on every OnResume and used in OnPause to unsubscribe, so each
        // resume holds exactly one subscription per message type.
        private MvxSubscriptionToken _currentUserToken;
        private MvxSubscriptionToken _currentFactorySkiToken;
        // The dialog fields keep the latest instance so that OnCurrentUserChanged and OnNewIntent
        // can dismiss it later.
        private UserLogonFragment _logonDialog;
        private UserRegistrationFirstFragment _registrationFirstDialog;
        private UserRegistrationSecondFragment _registrationSecondDialog;
        private ForgotPasswordFragment _forgotPasswordFragment;
        private UserPromptFragment _userPrompt;
        private SerialNumberDialogFragment _serialNumberDialog;
        private RfidDialogFragment _rfidNumberDialog;
        private NfcAdapterChangedBroadcastReceiver _adapterChangedReceiver;

        private void OnAddSkisClick(object sender, EventArgs e)
        {
            this.OpenAddSkiDialog();
        }

        // Only an ErrorMessage change shows anything; each change opens a new alert. The OK
        // handler is empty because the dialog closes on its own when the button is pressed.
        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ErrorMessage"))
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle("Error");
                builder.SetCancelable(true);
                builder.SetMessage(ViewModel.ErrorMessage);
                builder.SetPositiveButton("OK", delegate
                {
                });
                AlertDialog alertDialog = builder.Create();
                alertDialog.Show();
            }
        }

        // Each request property creates a fresh dialog and overwrites its field, so raising the
        // same property twice shows two dialogs and only the last one can be dismissed later. For
        // Result, only a failure is reported, with an empty title; a success does nothing here.
        private async void UserViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("LoginRequested"))
            {
                _logonDialog = new UserLogonFragment { Cancelable = false, ViewModel = UserViewModel };
                _logonDialog.Show(SupportFragmentManager, "UserLogonDialog");
            }
            else if (e.PropertyName.Equals("ForgotPasswordRequested"))
            {
                _forgotPasswordFragment = new ForgotPasswordFragment { ViewModel = UserViewModel };
                _forgotPasswordFragment.Show(SupportFragmentManager, "ForgotPasswordFragment");
            }
            else if (e.PropertyName.Equals("SignupFirstRequested"))
            {
                _registrationFirstDialog = new UserRegistrationFirstFragment { Cancelable = false, ViewModel = UserViewModel };
                _registrationFirstDialog.Show(SupportFragmentManager, "UserRegistrationFirstDialog");
            }
            else if (e.PropertyName.Equals("SignupSecondRequested"))
            {
                _registrationSecondDialog = new UserRegistrationSecondFragment { Cancelable = false, ViewModel = UserViewModel };
                _registrationSecondDialog.Show(SupportFragmentManager, "UserRegistrationSecondDialog");
            }
            else if (e.PropertyName.Equals("UserPromptRequested"))
            {
                _userPrompt = new UserPromptFragment { Cancelable = false, ViewModel = UserViewModel };
                _userPrompt.Show(SupportFragmentManager, "UserPromptDialog");
            }
            else if (e.PropertyName.Equals("Result"))
            {
                var result = UserViewModel.Result;
                if (!result.IsSuccess)
                {
                    await GuiUtils.Alert(result.Message, string.Empty);
                }
            }
        }

        // The message payload is not read; the store's CurrentFactorySki decides. A null value
        // means the factory ski was cleared, so no dialog opens.
        private void OnCurrentFactorySkiChanged(CurrentFactorySkiChangedMessage message)
        {
            if (ViewModel.SkiStore.CurrentFactorySki != null)
            {
                AddSkiDialogView addSkiDialog = new AddSkiDialogView(ViewModel);
                addSkiDialog.Show(this.SupportFragmentManager.BeginTransaction(), _rfidString);
            }
        }

        // Acts only when the sender is a UserStore with a logged-in current user. The opening
        // case, with no user and not logged in, is deliberately empty. All login-related dialogs
        // are then dismissed, but only _userPrompt is also reset to null.
        private void OnCurrentUserChanged(CurrentUserChangedMessage message)
        {
            var userStore = message.Sender as UserStore;

            // App opened
            if (userStore != null && userStore.CurrentUser == null && !userStore.IsLoggedIn)
            {
            } // Login/reg.. completed
            else if (userStore?.CurrentUser != null && userStore.IsLoggedIn)
            {
                _logonDialog?.Dismiss();
                _registrationFirstDialog?.Dismiss();
                _registrationSecondDialog?.Dismiss();
                _forgotPasswordFragment?.Dismiss();

                if (_userPrompt != null)
                {
                    _userPrompt.Dismiss();
                    _userPrompt = null;
                }

                // The welcome toast appears only when the user has a non-empty Email.
                if (!string.IsNullOrEmpty(userStore.CurrentUser.Email))
                {
                    Toast.MakeText(this, $"Welcome {userStore.CurrentUser.FirstName} {userStore.CurrentUser.LastName}", ToastLength.Long).Show();
                }
            }
        }

        // First step of adding a ski. The field is kept so that OnNewIntent can close this dialog
        // when a tag is scanned mid-entry.
        private void OpenAddSkiDialog()
        {
            //get the serial number first
            _serialNumberDialog = new SerialNumberDialogFragment(this) 
            { 
                ViewModel = ViewModel
            };
            _serialNumberDialog.Show(this.SupportFragmentManager, "SerialNumberDialog");
        }

        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            base.OnCreateContextMenu(menu, v, menuInfo);
            // This is the only item added, so OnContextItemSelected treats any selection as a
            // delete.
            menu.Add(0, Resource.Id.deleteSki, 0, "Delete");
        }

        public override bool OnContextItemSelected(IMenuItem item)
        {
            // The pair held in the list; SkiStore asks for confirmation before removing it.
            var position = ((AdapterView.AdapterContextMenuInfo)item.MenuInfo).Position;
            // Position comes from the list adapter and is used directly as an index into
            // SkiStore.Skis, so the list must show the skis in store order.
            Messenger.Publish(new DeleteSkiMessage(this, ViewModel.SkiStore.Skis[position]));
            return true;
        }

        // Handles tags delivered by foreground dispatch. Any exception raised inside is caught and
        // dropped, so a failed read leaves the screen as it was.
        protected override void OnNewIntent(Intent intent)
        {
            try
            {
                base.OnNewIntent(intent);
                if (NfcAdapter.ActionTagDiscovered.Equals(intent.Action))
                {
                    var tag = (global::Android.Nfc.Tag)intent.GetParcelableExtra(NfcAdapter.ExtraTag);
                    byte[] id = tag.GetId();
                    // On little-endian devices the byte order is reversed before formatting. For
                    // example, id bytes 04 A1 2B become "2B-A1-04", because BitConverter.ToString
                    // writes uppercase hex pairs joined by hyphens. This string must match the
                    // format stored in RFID1 and RFID2.
                    if (BitConverter.IsLittleEndian) Array.Reverse(id);
                    var rfidString = BitConverter.ToString(id);

                    // If two skis share this tag id, the first of them is selected.
                    var ski = ViewModel.SkiStore.Skis.FirstOrDefault(s => s.RFID1 == rfidString || s.RFID2 == rfidString);

                    if (ski != null)
                    {
                        // Setting CurrentSki selects the ski in the store; the toast names it
                        // through SkiSubTitleConverter.
                        ViewModel.SkiStore.CurrentSki = ski;
                        Toast.MakeText(this, $"{SkiSubTitleConverter.Convert(ViewModel.SkiStore.CurrentSki)} is selected", ToastLength.Long).Show();
                    }
                    else
                    {
                        //make sure SerialNumberDialogFragment is dismissed
                        if (_serialNumberDialog != null && _serialNumberDialog.IsAdded)
                        {
                            _serialNumberDialog.Dismiss();
                            _serialNumberDialog = null;
                        }

                        _rfidNumberDialog = new RfidDialogFragment(this, rfidString)
                        {
                            ViewModel = ViewModel
                        };
                        _rfidNumberDialog.Show(this.SupportFragmentManager, "RFIDDialog");
                    }
                }

                if (NfcAdapter.ActionAdapterStateChanged == intent.Action)
                {
                    // IsNfcAvailable is set the same way the broadcast receiver does it: a missing
                    // extra defaults to 0, which gives false.
                    var state = intent.GetIntExtra(NfcAdapter.ExtraAdapterState, 0);
                    ViewModel.IsNfcAvailable = state == 3;
                }
            }
            catch
            {
            }
        }

        // The order matters here. The PropertyChanged handlers are hooked before
        // DoUserPromptRequested, otherwise the prompt raised for a missing user would reach no
        // handler and no dialog would show.
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.MyDraberenView);
            this.SetFragmentViewModel(Resource.Id.fragment_MyDraberenView_MenuFooterView);
            var root = FindViewById<View>(Resource.Id.BackgroundImageLayout);
            root.SetBackground();

            UserViewModel = new UserViewModel();
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            UserViewModel.PropertyChanged += UserViewModel_PropertyChanged;

            if (UserViewModel.UserStore.CurrentUser == null)
            {
                UserViewModel.DoUserPromptRequested();
            }

            var listView = FindViewById<MvxListView>(Resource.Id.skilist);
            // RegisterForContextMenu makes a long press on a list row open the menu built in
            // OnCreateContextMenu.
            listView.Adapter = new SkiListAdapter(this, (IMvxAndroidBindingContext)BindingContext);
            RegisterForContextMenu(listView);

            // The state-change receiver is registered only when the device has an adapter; it is
            // unregistered in OnDestroy.
            _nfcAdapter = NfcAdapter.GetDefaultAdapter(this);
            if (_nfcAdapter != null)
            {
                IntentFilter adapterChangedIntentFilter = new IntentFilter(NfcAdapter.ActionAdapterStateChanged);
                _adapterChangedReceiver = new NfcAdapterChangedBroadcastReceiver(ViewModel);
                // Kept registered from creation until OnDestroy, so adapter on/off changes are
                // seen even while the activity is paused.
                RegisterReceiver(_adapterChangedReceiver, adapterChangedIntentFilter);
            }

            var addskis = FindViewById<RelativeLayout>(Resource.Id.AddSkisLayout);
            addskis.Click += OnAddSkisClick;
        }

        // Forces a full garbage collection on every resume. The subscriptions deliver on the main
        // thread because their handlers show dialogs and toasts. CheckNfcEnabled runs before
        // EnableNfcMode so the adapter field is filled if it was missing.
        protected override void OnResume()
        {
            base.OnResume();
            GC.Collect();

            _currentUserToken = Messenger.SubscribeOnMainThread<CurrentUserChangedMessage>(OnCurrentUserChanged);
            _currentFactorySkiToken = Messenger.SubscribeOnMainThread<CurrentFactorySkiChangedMessage>(OnCurrentFactorySkiChanged);

            this.OverridePendingTransition(Resource.Animation.pull_in_right, Resource.Animation.push_out_left);
            CheckNfcEnabled();
            EnableNfcMode();
        }

        protected override void OnPause()
        {
            base.OnPause();
            Messenger.Unsubscribe<CurrentUserChangedMessage>(_currentUserToken);
            Messenger.Unsubscribe<CurrentFactorySkiChangedMessage>(_currentFactorySkiToken);
            // Android requires foreground dispatch to be disabled in OnPause; the null check
            // covers devices without an adapter.
            _nfcAdapter?.DisableForegroundDispatch(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            UserViewModel.PropertyChanged -= UserViewModel_PropertyChanged;
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            // The receiver is registered only when an adapter exists, and unregistering one that
            // was never registered throws, so the null check guards that case.
            if (_adapterChangedReceiver != null)
            {
                UnregisterReceiver(_adapterChangedReceiver);
            }
        }

        // Back opens the home screen in a new task instead of finishing, so this activity stays on
        // the back stack.
        public override void OnBackPressed()
        {
            Intent homeIntent = new Intent(Intent.ActionMain);
            homeIntent.AddCategory(Intent.CategoryHome);
            homeIntent.SetFlags(ActivityFlags.NewTask);
            StartActivity(homeIntent);
        }

        // The pending intent reopens this activity with SingleTop, which routes tags to
        // OnNewIntent. Only ActionTagDiscovered is filtered, with no tech list. Exceptions are
        // dropped, and a null adapter makes the call a no-op.
        private void EnableNfcMode()
        {
            try
            {
                IntentFilter firstFilter = new IntentFilter(NfcAdapter.ActionTagDiscovered);
                var filterArrays = new[] { firstFilter };
                Intent intent = new Intent(this, GetType()).AddFlags(ActivityFlags.SingleTop);
                PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, intent, 0);
                _nfcAdapter?.EnableForegroundDispatch(this, pendingIntent, filterArrays, null);
            }
            catch
            {
            }
        }

        private void CheckNfcEnabled()
        {
            _nfcAdapter = _nfcAdapter ?? NfcAdapter.GetDefaultAdapter(this);
            // True only when an adapter exists and is currently enabled.
            ViewModel.IsNfcAvailable = _nfcAdapter != null && _nfcAdapter.IsEnabled;
        }
    }

    /// <summary>
    /// Holds the screen's view model and writes adapter state changes into it while registered.
    /// </summary>
    public class NfcAdapterChangedBroadcastReceiver : BroadcastReceiver
    {
        private readonly MyDraberenViewModel _viewModel;

        public NfcAdapterChangedBroadcastReceiver(MyDraberenViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // A missing extra defaults to 0, so IsNfcAvailable becomes true only when the
            // broadcast state equals 3.
            var state = intent.GetIntExtra(NfcAdapter.ExtraAdapterState, 0);
            _viewModel.IsNfcAvailable = state == 3;
        }
    }
}
