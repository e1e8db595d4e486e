/*
 * Dialog fragment without a title that shows one error message on a transparent window background
 * and closes when OK is pressed.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Chance.MvvmCross.Plugins.UserInteraction;
using Chance.MvvmCross.Plugins.UserInteraction.Droid;

namespace draberen.xc.app.droid.views.dialogs
{
    public class ErrorDialogView : DialogFragment
    {
        /// <summary>
        /// The message lives only in this field, so only a dialog built through this constructor
        /// has text to show.
        /// </summary>
        private readonly string _message;

        public ErrorDialogView(string message)
            : base()
        {
            _message = message;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.dialog_error, container, false);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            var okButton = view.FindViewById<Button>(Resource.Id.button_ok);
            okButton.Click += okButton_Click;

            var contentText = view.FindViewById<TextView>(Resource.Id.content_text);
            contentText.Text = _message;

            // A transparent window background lets the inflated layout's own shape show without
            // the default dialog frame around it.
            ColorDrawable dialogColor = new ColorDrawable(Color.Transparent);
            Dialog.Window.SetBackgroundDrawable(dialogColor);

            return view;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // OK only dismisses; nothing is reported back to whoever showed the dialog.
            Dismiss();
        }
    }
}
