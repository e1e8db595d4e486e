/*
 * Generic support-fragment base that gives subclasses a typed view model, view lookups limited to
 * the fragment's own inflated view, a messenger resolved lazily once and then cached, and the host
 * activity's support fragment manager. It runs OnViewModelSet once the view exists and a view
 * model is present.
 */
using Android.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Plugins.Messenger;

namespace draberen.xc.app.droid.views
{
    public class BaseFragment<TViewModel> : MvxFragment
            where TViewModel : class, IMvxViewModel
    {
        private IMvxMessenger _messenger = null;

        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        /// <summary>
        /// Searches only inside this fragment's root View, which is null until the view has been
        /// created.
        /// </summary>
        public TView FindViewById<TView>(int id) where TView : View
        {
            return View.FindViewById<TView>(id);
        }

        public new View FindViewById(int id)
        {
            return View.FindViewById(id);
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (ViewModel != null)
                OnViewModelSet();
        }

        protected IMvxMessenger Messenger
        {
            get
            {
                _messenger = _messenger ?? Mvx.Resolve<IMvxMessenger>();
                return _messenger;
            }
        }

        public Android.Support.V4.App.FragmentManager SupportFragmentManager
        {
            get => this.Activity.SupportFragmentManager;
        }
    }
}
