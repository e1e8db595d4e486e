/*
 * Dialog fragment that asks the user to confirm adding the current factory ski pair, optionally
 * with a name, and then calls the view model to add it. OnCreateView writes the ski's product name
 * and length into the message and wires both buttons. The OK handler locks the inputs, shows a
 * progress overlay, awaits AddSki and then dismisses. The view model comes from the constructor
 * or, when none was given, from the hosting MyDraberenView activity.
 */
using System;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using draberen.xc.app.droid.views.baseviews;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.ViewModels;

namespace draberen.xc.app.droid.views.dialogs
{
    public class AddSkiDialogView : DialogFragment
    {
        private MyDraberenViewModel _viewModel;
        private View _view;
        private CustomFontEditTextView _enteredName;

        /// <summary>
        /// The view model is kept only in a field; a fragment rebuilt by the system through the
        /// empty constructor takes it from its MyDraberenView in OnCreateView.
        /// </summary>
        public AddSkiDialogView(MyDraberenViewModel viewModel)
            : base()
        {
            _viewModel = viewModel;
        }

        public AddSkiDialogView()
            : base()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The fallback cast throws InvalidCastException when the dialog is hosted by any
            // activity other than MyDraberenView.
            _viewModel = _viewModel ?? ((MyDraberenView)Activity).ViewModel;
            _view = inflater.Inflate(Resource.Layout.dialog_add_ski, container, false);
            // RequestFeature has to come before the dialog's content is set, which DialogFragment
            // does only after OnCreateView returns.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            var okButton = _view.FindViewById<Button>(Resource.Id.button_ok);
            okButton.Click += okButton_Click;
            var cancelButton = _view.FindViewById<Button>(Resource.Id.button_cancel);
            cancelButton.Click += cancelButton_Click;

            var skiTextView = _view.FindViewById<TextView>(Resource.Id.ski_text);
            skiTextView.Text = $"Your skipair {_viewModel.SkiStore.CurrentFactorySki.SkiProductName}(length {_viewModel.SkiStore.CurrentFactorySki.Lengde}cm) is ready to be added. Add the skis now, optionally providing a name for them below.";

            _enteredName = _view.FindViewById<CustomFontEditTextView>(Resource.Id.enter_ski_name);
            return _view;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        private async void okButton_Click(object sender, EventArgs e)
        {
            // Disabling OK, Cancel and the name box stops a second submit or an edit while AddSki
            // is still running.
            GuiUtils.DisableControls(_view, Resource.Id.button_ok, Resource.Id.button_cancel, Resource.Id.enter_ski_name);
            var progressOverlay = _view.FindViewById(Resource.Id.layout_progress_overlay);
            progressOverlay.Visibility = ViewStates.Visible;
            await _viewModel.AddSki(_enteredName.Text);
            Dismiss();
        }
    }
}
