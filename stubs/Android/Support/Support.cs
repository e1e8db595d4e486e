// Stand-in for the Android support library v4: FragmentActivity with its support fragment manager (which
// makes the fragments of <fragment> tags), support fragments, dialog fragments and transactions, and
// ContextCompat.
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Activity
    {
        private FragmentManager _supportFragmentManager;

        public FragmentManager SupportFragmentManager
        {
            get { return _supportFragmentManager ?? (_supportFragmentManager = new FragmentManager(this, null)); }
        }

        public override View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            if (name == "fragment")
                return SupportFragmentManager.CreateFromLayout(parent, attrs);
            return base.OnCreateView(parent, name, context, attrs);
        }
    }

    public class Fragment : FragmentCore
    {
        public FragmentActivity Activity
        {
            get { return (FragmentActivity)HostActivity; }
        }

        public FragmentManager FragmentManager
        {
            get { return (FragmentManager)Manager; }
        }

        public FragmentManager ChildFragmentManager
        {
            get { return (FragmentManager)(ChildManager ?? (ChildManager = new FragmentManager(HostActivity, this))); }
        }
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
            // This always returns 0, whereas the real method returns the identifier that
            // committing the transaction gives.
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

        public Fragment FindFragmentByTag(string tag)
        {
            return (Fragment)FindByTag(tag);
        }

        internal override FragmentTransactionCore NewTransaction()
        {
            return BeginTransaction();
        }
    }

    public class FragmentTransaction : FragmentTransactionCore
    {
        internal FragmentTransaction(FragmentManager manager) : base(manager)
        {
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>The drawable the id names; a bitmap drawable for an image file.</summary>
        public static Drawable GetDrawable(Context context, int id)
        {
            // The context is not used; the drawable comes from the resource table, where the real
            // method loads it through the context's resources and theme.
            return ResourceTable.Drawable(id);
        }
    }
}

namespace Android.Support.V4.Widget
{
    /// <summary>No layout has one; the app's views import its namespace.</summary>
    public class NestedScrollView : Android.Widget.FrameLayout
    {
        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
