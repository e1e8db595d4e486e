/*
 * MvvmCross dialog fragment that wraps the bound wax helper layout in an alert dialog. It makes
 * the weather and general wax sections visible, checks the temperature option, and sets the weight
 * slider's range and the view model's weight from the current user.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Draberen.XC.Core.ViewModels;
using Chance.MvvmCross.Plugins.UserInteraction;
using Chance.MvvmCross.Plugins.UserInteraction.Droid;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;

namespace draberen.xc.app.droid.views.dialogs
{
    [Register("draberen.xc.app.droid.views.baseviews.WaxHelperDialog")]
	public class WaxHelperDialog : MvxDialogFragment
	{
		private readonly Context _context;

		public WaxHelperDialog(Context context)
		{
			_context = context;
        }

		public override Dialog OnCreateDialog(Bundle savedState)
		{
			// The binding context must be set before BindingInflate, otherwise the layout's
			// bindings have no data context.
			EnsureBindingContextSet(savedState);

            var dialogView = this.BindingInflate(Resource.Layout.dialog_wax_helper, null);

            var weatherLayout = dialogView.FindViewById<FrameLayout>(Resource.Id.weather_layout);
            var generalWaxLayout = dialogView.FindViewById<FrameLayout>(Resource.Id.general_wax_layout);
            weatherLayout.Visibility = ViewStates.Visible;
            generalWaxLayout.Visibility = ViewStates.Visible;

            var temperatureRadioButton = dialogView.FindViewById<RadioButton>(Resource.Id.radio_temperature);
            temperatureRadioButton.Checked = true;

            var weightSlider = dialogView.FindViewById<SeekBar>(Resource.Id.WeightSlider);
		    // Max is set before the weight is written, because a SeekBar clamps its progress to
		    // the maximum; e.g. a weight of 90 against a maximum of 120 stays 90.
		    weightSlider.Max = ((WaxHelperViewModel) ViewModel).WeightMax;
		    ((WaxHelperViewModel) ViewModel).WeightProgress = ((WaxHelperViewModel) ViewModel).UserStore.CurrentUser.Weight;

			// The builder uses the context passed to the constructor plus the dialog style; the
			// Save toast uses the activity's application context instead.
			var builder = new AlertDialog.Builder(_context, Resource.Style.DialogStyle);
			builder.SetView(dialogView);
			builder.SetPositiveButton("Save", (s, a) =>
			    Toast.MakeText(Activity.ApplicationContext, "Wax pocket settings saved", ToastLength.Short).Show());

            return builder.Create();
		}
	}
}
