/*
 * Shows one informational alert at a time across the app, with an OK or Try again button and an
 * optional Cancel button. Static state records whether a dialog is up and which one it is. A call
 * made while a dialog is showing is dropped, not queued. Whichever way the dialog closes, by a
 * button or by being cancelled, the flag and reference are cleared and the matching caller
 * callback, if any, is awaited.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace draberen.xc.app.droid.Helpers
{
    public class DialogHelper
    {
        /// <summary>
        /// Guards the check-and-set of the showing flag, so two concurrent calls cannot both open a
        /// dialog.
        /// </summary>
        private static object _dialogSynch = new object();
        private static bool _showingInfo = false;
        private static AlertDialog _infoDialog = null;

        public DialogHelper()
        {
        }

        public static void ShowInfoDialog(Context context, string title, string message, Func<Task> tryAgain = null, Func<Task> cancel = null, bool showCancel = false)
        {
            lock (_dialogSynch)
            {
                if (!_showingInfo)
                {
                    _showingInfo = true;
                    var builder = new AlertDialog.Builder(context);
                    builder.SetTitle(title);
                    builder.SetMessage(message);
                    // A tryAgain callback relabels the positive button; without one, the button
                    // only closes the dialog.
                    var positiveButton = (tryAgain != null) ? "Try again" : "OK";
                    builder.SetPositiveButton(positiveButton, async (s, a) =>
                    {
                        // Reads the static field, which holds the dialog created below, since it
                        // is assigned before Show makes the button clickable.
                        _infoDialog.Dismiss();
                        _showingInfo = false;
                        _infoDialog = null;
                        if (tryAgain != null)
                        {
                            await tryAgain();
                        }
                    });

                    // Supplying a cancel callback forces the Cancel button and makes the dialog
                    // cancelable, even when showCancel was passed as false.
                    showCancel = showCancel || cancel != null;

                    builder.SetCancelable(showCancel);

                    if (showCancel)
                    {
                        builder.SetNegativeButton("Cancel", async (s, a) =>
                        {
                            _infoDialog.Dismiss();
                            _showingInfo = false;
                            _infoDialog = null;
                            if (cancel != null)
                            {
                                await cancel();
                            }
                        });
                    }

                    _infoDialog = builder.Create();
                    _infoDialog.SetCancelable(showCancel);
                    // Touching outside never cancels the dialog, even when Back is allowed to.
                    _infoDialog.SetCanceledOnTouchOutside(false);
                    // Cancelling with Back bypasses the button handlers, so the flag is cleared
                    // and the cancel callback awaited here too; otherwise no later dialog would
                    // show and the caller's cancel handling would be skipped.
                    _infoDialog.CancelEvent += async (s, a) =>
                    {
                        _showingInfo = false;
                        _infoDialog = null;
                        if (cancel != null)
                        {
                            await cancel();
                        }
                    };
                    _infoDialog.Show();
                }
            }
        }
    }
}
