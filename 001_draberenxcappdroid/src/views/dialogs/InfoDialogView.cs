/*
 * Dialog fragment without a title that shows an information message; its OK button dismisses the
 * dialog and then runs an optional close command with a stored parameter.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Draberen.XC.Core.ViewModels;
using Chance.MvvmCross.Plugins.UserInteraction;
using Chance.MvvmCross.Plugins.UserInteraction.Droid;

namespace draberen.xc.app.droid.views.dialogs
{
    public class InfoDialogView : DialogFragment
    {
        private readonly System.Windows.Input.ICommand _closeCommand;
        private readonly object _commandParam;
        private readonly string _message;

        /// <summary>
        /// closeCommand may be null, in which case OK only dismisses; commandParam defaults to null
        /// and is passed unchanged to Execute.
        /// </summary>
        public InfoDialogView(string message, System.Windows.Input.ICommand closeCommand, object commandParam = null)
            : base()
        {
            _message = message;
            _closeCommand = closeCommand;
            _commandParam = commandParam;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.dialog_info, container, false);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            var okButton = view.FindViewById<Button>(Resource.Id.button_ok);
            okButton.Click += okButton_Click;

            var contentText = view.FindViewById<TextView>(Resource.Id.content_text);
            contentText.Text = _message;

            return view;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Dismiss();
            // The command runs after Dismiss, so anything it opens appears as this dialog closes;
            // CanExecute is not consulted before Execute.
            _closeCommand?.Execute(_commandParam);
        }
    }
}
