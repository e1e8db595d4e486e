using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using draberen.xc.app.droid.views.baseviews;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;

namespace draberen.xc.app.droid.views.frags
{
    /// <summary>
    /// Shown for an NFC tag that matches none of the user's skis: offers to add the pair with that
    /// tag. A pair found by the tag raises CurrentFactorySkiChangedMessage, which opens the add-ski
    /// dialog.
    /// </summary>
    [Register("draberen.xc.app.droid.views.frags.RfidDialogFragment")]
    public class RfidDialogFragment : BaseDialogFragment
    {
        private readonly Context _context;
        private readonly string _rfid;

        public RfidDialogFragment(Context context, string rfid)
        {
            _context = context;
            _rfid = rfid;
        }

        /// <summary>
        /// Throws InvalidCastException if ViewModel is not a MyDraberenViewModel.
        /// </summary>
        public MyDraberenViewModel MyDraberenViewModel => (MyDraberenViewModel)ViewModel;

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            EnsureBindingContextSet(savedInstanceState);

            // Set before inflating, so the bound tag text shows this tag.
            MyDraberenViewModel.RfidNumber = _rfid;
            var view = this.BindingInflate(Resource.Layout.dialog_rfid, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(_context);
            builder.SetView(view);
            builder.SetCancelable(true);
            builder.SetNegativeButton("Cancel", (s, a) =>
            {
            });
            // A tag unknown in the ski database sets ErrorMessage, which MyDraberenView shows.
            builder.SetPositiveButton("Add skis", async (s, a) => await MyDraberenViewModel.FindSkiByRfid(_rfid));

            AlertDialog dialog = builder.Create();
            CustomFontTextView title = new CustomFontTextView(_context, true);
            title.Text = "New skis";
            title.SetPadding(10, 10, 10, 10);

            dialog.SetCustomTitle(title);
            return dialog;
        }
    }
}
