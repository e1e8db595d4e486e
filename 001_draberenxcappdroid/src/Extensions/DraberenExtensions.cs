/*
 * Shows an alert dialog with the view model's message whenever a navigation view model raises
 * PropertyChanged for ValidationMessage. Attach first detaches any earlier handler, so a view
 * model has at most one subscription. The handler is stored in a weak table keyed by the view
 * model, so Detach can find and remove that exact delegate without the table keeping the view
 * model alive.
 */
using Android.App;
using Android.Content;
using Draberen.XC.Core.ViewModels;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace draberen.xc.app.droid.Extensions
{
    public static class DraberenExtensions
    {
        private static readonly ConditionalWeakTable<BaseNavigationViewModel, PropertyChangedEventHandler> _validationHandlers = new ConditionalWeakTable<BaseNavigationViewModel, PropertyChangedEventHandler>();

        public static void AttachToValidationMessage(this BaseNavigationViewModel viewModel, Context context)
        {
            if (viewModel != null)
            {
                viewModel.DetachFromValidationMessage(context);
                // The closure keeps the context given at attach time, so re-attaching with another
                // context replaces the one the dialog is built on.
                PropertyChangedEventHandler handler = (sender, e) => OnValidationMessage(sender, e, viewModel, context);
                // ConditionalWeakTable.Add throws on an existing key; the detach call above
                // removes any earlier entry first.
                _validationHandlers.Add(viewModel, handler);
                viewModel.PropertyChanged += handler;
            }
        }

        public static void DetachFromValidationMessage(this BaseNavigationViewModel viewModel, Context context)
        {
            PropertyChangedEventHandler handler;
            if (viewModel != null && _validationHandlers.TryGetValue(viewModel, out handler))
            {
                viewModel.PropertyChanged -= handler;
                _validationHandlers.Remove(viewModel);
            }
        }

        private static void OnValidationMessage(object sender, PropertyChangedEventArgs e, BaseNavigationViewModel viewModel, Context context)
        {
            // The comparison is ordinal and case-sensitive; changes to every other property are
            // ignored.
            if (e.PropertyName.Equals("ValidationMessage"))
            {
                var builder = new AlertDialog.Builder(context);
                builder.SetTitle("Validation error");
                builder.SetMessage(viewModel.ValidationMessage);
                builder.SetPositiveButton("OK", (senderAlert, args) => { });
                var alert = builder.Create();
                alert.Show();
            }
        }
    }
}
