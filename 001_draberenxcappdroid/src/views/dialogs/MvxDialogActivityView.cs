/*
 * Declares an empty internal generic class that holds no state and has no behaviour.
 */
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;

namespace draberen.xc.app.droid.views.dialogs
{
    class MvxDialogActivityView<T>
    {
    }
}
