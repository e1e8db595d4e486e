/*
 * Dialog fragment for picking a birth date. It preloads a date picker with the current user's
 * birth date and, on Done, writes the chosen date back to the UserViewModel. The alert dialog is
 * built non-cancelable with a custom font title and is shown from within OnCreateDialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using draberen.xc.app.droid.views.baseviews;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;

namespace draberen.xc.app.droid.views.frags
{
    [Register("draberen.xc.app.droid.views.baseviews.DatePickerDialogFragment")]
	public class DatePickerDialogFragment : BaseDialogFragment
	{
		private readonly Context _context;

		public DatePickerDialogFragment(Context context)
		{
			_context = context;
		}

        /// <summary>
        /// ViewModel must be a UserViewModel before the dialog is created, as
        /// UserRegistrationFirstFragment sets it; any other type makes this cast throw.
        /// </summary>
        public UserViewModel UserViewModel => (UserViewModel) ViewModel;

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
		    EnsureBindingContextSet(savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.dialog_date_picker, null);
            var datePicker = view.FindViewById<DatePicker>(Resource.Id.date_entry);
            datePicker.DateTime = UserViewModel.CurrentUser.BirthDate;

            AlertDialog.Builder builder = new AlertDialog.Builder(_context);
            builder.SetView(view);
            builder.SetCancelable(false);
            // Cancel has an empty handler: the dialog closes and the stored birth date stays
            // unchanged.
            builder.SetNegativeButton("Cancel", (s, a) =>
            {
            });
            builder.SetPositiveButton("Done", (sender, e) =>
            {
                UserViewModel.CurrentUser.BirthDate = datePicker.DateTime;
                // Assigning BirthDateText to itself runs its setter again once the birth date has
                // changed.
                UserViewModel.BirthDateText = UserViewModel.BirthDateText;
            });

            AlertDialog dialog = builder.Create();
            CustomFontTextView title = new CustomFontTextView(_context, true);
            title.Text = "Set birth date";
            title.SetPadding(10, 10, 10, 10);

            dialog.SetCustomTitle(title);
            dialog.Show();
            return dialog;
		}
	}
}
