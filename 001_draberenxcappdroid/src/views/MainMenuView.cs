using Android.App;
using Android.Content.PM;
using Android.Widget;
using Draberen.XC.Core.ViewModels;

namespace draberen.xc.app.droid.views
{
    /// <summary>
    /// Lists the menu items of MainMenuViewModel; choosing one runs MenuClickCommand with its
    /// position.
    /// </summary>
    [Activity(Label = "Menu", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainMenuView : BaseFragmentActivity<MainMenuViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.mainmenu);

            // The command takes the position of the item, not the item the list would pass.
            var menuList = FindViewById<ListView>(Resource.Id.menulist);
            menuList.ItemClick += (sender, e) => ViewModel.MenuClickCommand.Execute(e.Position);
        }
    }
}
