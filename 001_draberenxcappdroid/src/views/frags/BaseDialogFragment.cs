/*
 * Empty MvxDialogFragment subclass that the date picker and user dialog fragments derive from.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Droid.Support.V4;

namespace draberen.xc.app.droid.views.frags
{
    public class BaseDialogFragment : MvxDialogFragment
    {
    }

}
