/*
 * Assigns a view model to a fragment found by id, searching either an activity's support fragment
 * manager or a fragment's SupportFragmentManager. Each pair of overloads either takes an explicit
 * view model or reuses the owner's current ViewModel. A null owner or a null view model throws
 * ArgumentNullException. An id that matches no fragment does nothing, and a match that is not an
 * MvxFragment makes the cast throw InvalidCastException.
 */
using MvvmCross.Droid.Support.V4;
using MvvmCross.Core.ViewModels;
using draberen.xc.app.droid.views;

namespace draberen.xc.app.droid.Helpers
{
	public static class BaseFragmentActivityExtension
	{
		public static void SetFragmentViewModel(this MvxFragmentActivity fragmentActivity, int fragmentId, IMvxViewModel viewModel)
		{
			if (null == fragmentActivity)
				throw new System.ArgumentNullException("fragmentActivity");

			if (null == viewModel)
				throw new System.ArgumentNullException("viewModel");

			var fragment = (MvxFragment)fragmentActivity.SupportFragmentManager.FindFragmentById(fragmentId);
			if (null != fragment)
				fragment.ViewModel = viewModel;
		}

		public static void SetFragmentViewModel(this MvxFragmentActivity fragmentActivity, int fragmentId)
		{
			if (null == fragmentActivity)
				throw new System.ArgumentNullException("fragmentActivity");

			// When the activity's own ViewModel is null, the overload this forwards to throws
			// ArgumentNullException for viewModel.
			fragmentActivity.SetFragmentViewModel(fragmentId, fragmentActivity.ViewModel);
		}

		public static void SetFragmentViewModel<TViewModel>(this BaseFragment<TViewModel> fragment, int fragmentId, IMvxViewModel viewModel)
			where TViewModel : class, IMvxViewModel
		{
			if (null == fragment)
				throw new System.ArgumentNullException("fragment");

			if (null == viewModel)
				throw new System.ArgumentNullException("viewModel");

			var childFragment = (MvxFragment)fragment.SupportFragmentManager.FindFragmentById(fragmentId);
			if (null != childFragment)
			    childFragment.ViewModel = viewModel;
		}

		public static void SetFragmentViewModel<TViewModel>(this BaseFragment<TViewModel> fragment, int fragmentId)
			where TViewModel : class, IMvxViewModel
		{
			if (null == fragment)
				throw new System.ArgumentNullException("fragment");

			// As with the activity overload, a null ViewModel on the fragment throws from the
			// overload called here.
			fragment.SetFragmentViewModel(fragmentId, fragment.ViewModel);
		}
	}
}
