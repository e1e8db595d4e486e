using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using draberen.xc.app.droid.views.baseviews;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace draberen.xc.app.droid.views.frags
{
    /// <summary>
    /// Asks for the serial number of the ski pair to add. A ski found by it raises
    /// CurrentFactorySkiChangedMessage, and MyDraberenView then opens the add-ski dialog.
    /// </summary>
    [Register("draberen.xc.app.droid.views.frags.SerialNumberDialogFragment")]
    public class SerialNumberDialogFragment : BaseDialogFragment
    {
        private readonly Context _context;

        public SerialNumberDialogFragment(Context context)
        {
            _context = context;
        }

        /// <summary>
        /// Throws InvalidCastException if ViewModel is not a MyDraberenViewModel.
        /// </summary>
        public MyDraberenViewModel MyDraberenViewModel => (MyDraberenViewModel)ViewModel;

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            EnsureBindingContextSet(savedInstanceState);

            // The serial field is bound to SerialNumber, which validates every change.
            var view = this.BindingInflate(Resource.Layout.dialog_serial_number, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(_context);
            builder.SetView(view);
            builder.SetCancelable(true);
            builder.SetNegativeButton("Cancel", (s, a) =>
            {
            });
            // An unknown serial sets ErrorMessage, which MyDraberenView shows.
            builder.SetPositiveButton("OK", async (s, a) => await MyDraberenViewModel.FindSkiBySerialNumber());

            AlertDialog dialog = builder.Create();
            CustomFontTextView title = new CustomFontTextView(_context, true);
            title.Text = "Add skis";
            title.SetPadding(10, 10, 10, 10);

            dialog.SetCustomTitle(title);
            dialog.Show();

            // The OK button exists only after Show; it is enabled while the serial is valid.
            Button okButton = dialog.GetButton(AlertDialog.ButtonPositive);
            this.CreateBindingSet<SerialNumberDialogFragment, MyDraberenViewModel>()
                .Bind(okButton).For(b => b.Enabled).To(vm => vm.ValidSerialNumber)
                .Apply();

            return dialog;
        }
    }
}
