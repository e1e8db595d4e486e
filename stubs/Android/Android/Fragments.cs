// Stand-in for Mono.Android's Android.App fragments (Fragment, DialogFragment, FragmentManager,
// FragmentTransaction) and the fragment machinery the support library's ones share: fragments follow
// their activity's lifecycle, fragments from <fragment> tags get their view at once, transactions run
// on the main loop after Commit, and a dialog fragment shows its dialog while started.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.App
{
    /// <summary>What Android.App.Fragment and Android.Support.V4.App.Fragment have in common.</summary>
    public abstract class FragmentCore : Java.Lang.Object
    {
        internal FragmentManagerCore Manager;
        internal FragmentManagerCore ChildManager;
        internal ActivityState State;
        internal int FragmentId;
        internal string FragmentTag;
        internal bool FromLayout;
        internal ViewGroup Container;
        internal bool ShowsDialog;
        internal Dialog DialogCore;
        internal bool CancelableCore = true;
        private bool _dismissed;

        internal Activity HostActivity
        {
            get { return Manager?.Host; }
        }

        public View View { get; private set; }

        public bool IsAdded
        {
            get { return Manager != null && Manager.Added.Contains(this); }
        }

        public bool IsResumed
        {
            get { return State == ActivityState.Resumed; }
        }

        [Obsolete("deprecated")]
        public virtual void OnInflate(Activity activity, IAttributeSet attrs, Bundle savedInstanceState)
        {
        }

        public virtual void OnAttach(Activity activity)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Dialog(HostActivity);
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        /// <summary>A dialog fragment's dialog went away: the fragment is removed.</summary>
        public virtual void OnDismiss(IDialogInterface dialog)
        {
            DismissCore();
        }

        internal void ShowCore(FragmentTransactionCore transaction, string tag)
        {
            _dismissed = false;
            transaction.AddOp(this, tag);
            transaction.Commit();
        }

        internal void DismissCore()
        {
            if (_dismissed)
                return;
            _dismissed = true;
            DialogCore?.Dismiss();
            if (Manager == null)
                throw new Java.Lang.NullPointerException("Attempt to invoke virtual method 'beginTransaction()' on a null object reference");
            var transaction = Manager.NewTransaction();
            transaction.RemoveOp(this);
            transaction.Commit();
        }

        /// <summary>Moves the fragment up or down its lifecycle to the state of its activity (or parent fragment).</summary>
        internal void MoveTo(ActivityState target)
        {
            if (State == ActivityState.Destroyed)
                return;
            if (target == ActivityState.Destroyed)
            {
                TearDown();
                return;
            }
            if (State == ActivityState.Initialized && target >= ActivityState.Created)
            {
                State = ActivityState.Created;
                Create();
            }
            if (State == ActivityState.Created && target >= ActivityState.Started)
            {
                State = ActivityState.Started;
                OnStart();
                if (ShowsDialog)
                    DialogCore?.Show();
            }
            if (State == ActivityState.Started && target == ActivityState.Resumed)
            {
                State = ActivityState.Resumed;
                OnResume();
            }
            if (State == ActivityState.Resumed && target < ActivityState.Resumed)
            {
                State = ActivityState.Started;
                OnPause();
            }
            if (State == ActivityState.Started && target < ActivityState.Started)
            {
                State = ActivityState.Created;
                OnStop();
                if (ShowsDialog)
                    DialogCore?.Hide();
            }
            ChildManager?.MoveTo(State);
        }

        private void Create()
        {
            OnAttach(HostActivity);
            // Every lifecycle call gets a null bundle, so no state is saved or restored here.
            // Android passes the saved state back after the activity is recreated.
            OnCreate(null);
            var inflater = HostActivity.LayoutInflater;
            if (ShowsDialog)
            {
                DialogCore = OnCreateDialog(null);
                View = OnCreateView(inflater, null, null);
                if (View != null)
                    DialogCore.SetContentView(View);
            }
            else
            {
                View = OnCreateView(inflater, Container, null);
                if (FromLayout && View == null)
                    throw new Java.Lang.IllegalStateException("Fragment " + GetType().FullName + " did not create a view.");
                if (View != null && FromLayout && FragmentId != 0)
                    View.Id = FragmentId;
            }
            if (View != null)
                OnViewCreated(View, null);
            OnActivityCreated(null);
            if (ShowsDialog && DialogCore != null)
            {
                var dialog = DialogCore;
                dialog.SetCancelable(CancelableCore);
                dialog.CancelEvent += (sender, e) => OnCancel(dialog);
                dialog.Dismissed += (sender, e) => OnDismiss(dialog);
            }
        }

        private void TearDown()
        {
            if (State == ActivityState.Resumed)
            {
                State = ActivityState.Started;
                OnPause();
            }
            if (State == ActivityState.Started)
            {
                State = ActivityState.Created;
                OnStop();
            }
            ChildManager?.MoveTo(ActivityState.Destroyed);
            if (State == ActivityState.Created)
            {
                if (View != null)
                    OnDestroyView();
                if (ShowsDialog && DialogCore != null)
                {
                    _dismissed = true;
                    DialogCore.Dismiss();
                }
                OnDestroy();
                OnDetach();
            }
            State = ActivityState.Destroyed;
        }
    }

    /// <summary>What the Android.App and support fragment managers have in common.</summary>
    public abstract class FragmentManagerCore : Java.Lang.Object
    {
        internal readonly List<FragmentCore> Added = new List<FragmentCore>();
        internal readonly Activity Host;
        internal readonly FragmentCore Parent;

        internal FragmentManagerCore(Activity host, FragmentCore parent)
        {
            Host = host;
            Parent = parent;
            if (parent == null)
                host.FragmentManagers.Add(this);
        }

        /// <summary>The state fragments follow: the parent fragment's, or the activity's.</summary>
        internal ActivityState CurrentState
        {
            get
            {
                if (Parent != null)
                    return Parent.State;
                switch (Host.State)
                {
                    case ActivityState.Paused:
                        return ActivityState.Started;
                    case ActivityState.Stopped:
                        return ActivityState.Created;
                    default:
                        return Host.State;
                }
            }
        }

        internal abstract FragmentTransactionCore NewTransaction();

        internal void AddNow(FragmentCore fragment, string tag)
        {
            // A transaction that reaches a destroyed activity is dropped quietly here. Android
            // throws IllegalStateException when commit is called after the activity is destroyed.
            if (Host.IsDestroyed)
                return;
            fragment.Manager = this;
            fragment.FragmentTag = tag ?? fragment.FragmentTag;
            Added.Add(fragment);
            fragment.MoveTo(CurrentState);
        }

        internal void RemoveNow(FragmentCore fragment)
        {
            if (Added.Remove(fragment))
                fragment.MoveTo(ActivityState.Destroyed);
        }

        internal void MoveTo(ActivityState state)
        {
            foreach (var fragment in Added.ToList())
                fragment.MoveTo(state);
            if (state == ActivityState.Destroyed)
                Added.Clear();
        }

        internal FragmentCore FindById(int id)
        {
            // Fragments added through AddOp get no id from it, since it takes no container, so a
            // nonzero id finds only fragments from <fragment> tags. Android also matches the id of
            // the container a fragment was added to.
            return Added.LastOrDefault(f => f.FragmentId == id);
        }

        internal FragmentCore FindByTag(string tag)
        {
            return tag == null ? null : Added.LastOrDefault(f => f.FragmentTag == tag);
        }

        /// <summary>Makes the fragment a &lt;fragment&gt; tag names (android:name or class) and returns its view.</summary>
        internal View CreateFromLayout(View parent, IAttributeSet attrs)
        {
            var name = attrs.GetAttributeValue(View.AndroidNamespace, "name") ?? attrs.GetAttributeValue(string.Empty, "class");
            var type = LayoutInflater.FindClass(name);
            if (type == null || !typeof(FragmentCore).IsAssignableFrom(type))
                throw new InflateException("Binary XML file: Error inflating class fragment: " + name + " is not a fragment class");
            var fragment = (FragmentCore)Activator.CreateInstance(type);
            fragment.FromLayout = true;
            fragment.FragmentId = attrs.GetAttributeResourceValue(View.AndroidNamespace, "id", 0);
            fragment.FragmentTag = attrs.GetAttributeValue(View.AndroidNamespace, "tag");
            fragment.Manager = this;
            fragment.Container = parent as ViewGroup;
            fragment.OnInflate(Host, attrs, null);
            Added.Add(fragment);
            var state = CurrentState;
            fragment.MoveTo(state < ActivityState.Created ? ActivityState.Created : state);
            return fragment.View;
        }
    }

    /// <summary>What the Android.App and support fragment transactions have in common.</summary>
    public abstract class FragmentTransactionCore : Java.Lang.Object
    {
        private readonly FragmentManagerCore _manager;
        private readonly List<Action> _operations = new List<Action>();
        private bool _committed;

        internal FragmentTransactionCore(FragmentManagerCore manager)
        {
            _manager = manager;
        }

        internal void AddOp(FragmentCore fragment, string tag)
        {
            fragment.Manager = _manager;
            _operations.Add(() => _manager.AddNow(fragment, tag));
        }

        internal void RemoveOp(FragmentCore fragment)
        {
            _operations.Add(() => _manager.RemoveNow(fragment));
        }

        /// <summary>The operations run on the main loop, after the current message.</summary>
        public int Commit()
        {
            // There is no state-loss check here. Android throws IllegalStateException for a commit
            // made after the activity has saved its state.
            if (_committed)
                throw new Java.Lang.IllegalStateException("commit already called");
            _committed = true;
            ActivityThread.Post(() =>
            {
                foreach (var operation in _operations)
                    operation();
            });
            // Always 0 here. Android returns the back stack entry's id, or a negative number when
            // the transaction was not added to the back stack.
            return 0;
        }
    }

    public class Fragment : FragmentCore
    {
    }

    public class DialogFragment : Fragment
    {
        public DialogFragment()
        {
            ShowsDialog = true;
        }

        public Dialog Dialog
        {
            get { return DialogCore; }
        }

        public bool Cancelable
        {
            get { return CancelableCore; }
            set
            {
                CancelableCore = value;
                DialogCore?.SetCancelable(value);
            }
        }

        public void Show(FragmentManager manager, string tag)
        {
            ShowCore(manager.BeginTransaction(), tag);
        }

        public int Show(FragmentTransaction transaction, string tag)
        {
            ShowCore(transaction, tag);
            return 0;
        }

        public void Dismiss()
        {
            DismissCore();
        }
    }

    public class FragmentManager : FragmentManagerCore
    {
        internal FragmentManager(Activity host, FragmentCore parent) : base(host, parent)
        {
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentById(int id)
        {
            return (Fragment)FindById(id);
        }

        internal override FragmentTransactionCore NewTransaction()
        {
            return BeginTransaction();
        }
    }

    /// <summary>
    /// There is no public Add, Replace or Remove as on Android. Operations enter through internal
    /// calls such as a dialog fragment's Show and Dismiss.
    /// </summary>
    public class FragmentTransaction : FragmentTransactionCore
    {
        internal FragmentTransaction(FragmentManager manager) : base(manager)
        {
        }
    }
}
