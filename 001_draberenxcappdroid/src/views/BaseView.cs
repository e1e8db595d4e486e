/*
 * Base for plain MvvmCross activities. It lazily resolves the messenger, installs the custom-font
 * inflater factory once, exposes a typed ViewModel and keeps the options menu hidden.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using draberen.xc.app.droid.Helpers;

namespace draberen.xc.app.droid.views
{
    public abstract class BaseView<TViewModel> : MvxActivity where TViewModel : class, IMvxViewModel
    {
        private IMvxMessenger _messenger;

        protected IMvxMessenger Messenger
        {
            get
            {
                _messenger = _messenger ?? Mvx.Resolve<IMvxMessenger>();
                return _messenger;
            }
        }

	    protected override void OnCreate(Bundle bundle)
	    {
	        base.OnCreate(bundle);
	        // Android allows the inflater factory to be set only once, so any existing factory is
	        // kept.
	        if (LayoutInflater.Factory == null)
	        {
                LayoutInflater.Factory = new CustomFontLayoutInflaterFactory();
	        }
	    }

	    public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        /// <summary>
        /// Returning false keeps the options menu from being shown.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            return false;
        }
    }
}
