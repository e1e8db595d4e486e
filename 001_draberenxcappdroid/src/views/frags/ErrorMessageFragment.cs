using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using draberen.xc.app.droid.views.baseviews;
using Draberen.XC.Core.Messages;
using DialogFragment = Android.Support.V4.App.DialogFragment;

namespace draberen.xc.app.droid.views.frags
{
    /// <summary>
    /// Pops up the text of the exception an ErrorMessage carries; OK only closes it.
    /// </summary>
    [Register("draberen.xc.app.droid.views.frags.ErrorMessageFragment")]
    public class ErrorMessageFragment : DialogFragment
    {
        private readonly Context _context;
        private readonly ErrorMessage _message;

        public ErrorMessageFragment(Context context, ErrorMessage message)
        {
            _context = context;
            _message = message;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(_context);
            // A message without an exception still opens the popup, with no text.
            builder.SetMessage(_message.Exception?.Message);
            builder.SetCancelable(true);
            builder.SetPositiveButton("OK", (s, a) =>
            {
            });

            AlertDialog dialog = builder.Create();
            CustomFontTextView title = new CustomFontTextView(_context, true);
            title.Text = "Error";
            title.SetPadding(10, 10, 10, 10);

            dialog.SetCustomTitle(title);
            return dialog;
        }
    }
}
