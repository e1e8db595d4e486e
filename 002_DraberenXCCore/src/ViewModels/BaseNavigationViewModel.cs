/*
 * Shared base for screens that carry the app's navigation menu. Each menu entry is a command that
 * shows another view model through MvvmCross, and three bindable flags (ski drawer, product info,
 * wax-helper dialog) let code drive parts of the view. Subclasses use the inherited SkiStore,
 * ActivityStore and WeatherStore, and can call LoadUsersData to fill them in order: skis first,
 * then activities for those skis, then weather. Selecting a ski goes through the SkiStore, which
 * also decides whether the user lands on the wax helper or on ski details.
 */
using Draberen.XC.Core.Stores;
using SolteVan.Common.Models.DTO;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Draberen.XC.Core.ViewModels
{
    /// <summary>
    /// Every command property builds a new MvxCommand on each read, so a binding gets a fresh
    /// instance each time it queries the getter, and no command keeps state of its own.
    /// </summary>
    public class BaseNavigationViewModel : BaseLoadingViewModel
    {
        /// <summary>
        /// Backing field for OpenSkiDrawer; it starts closed and Initialize forces it closed again.
        /// </summary>
        private bool _openSkiDrawer = false;
        private bool _hideProductInfo;
        private bool _openWaxHelperDialog;

        /// <summary>
        /// Resets the drawer through the property rather than the field, so a bound view receives a
        /// change notification and closes its drawer.
        /// </summary>
        public void Initialize()
        {
            this.OpenSkiDrawer = false;
        }

        /// <summary>
        /// Close this view
        /// </summary>
        public ICommand Close
        {
            get
            {
                return new MvxCommand(() => base.Close(this));
            }
        }

        /// <summary>
        /// Refresh the ski drawer
        /// </summary>
        public ICommand RefreshCurrentSki
        {
            get
            {
                // Refreshes activity info for whichever ski is current when the command runs, not
                // when the command object was created.
                return new MvxCommand(() => this.ActivityStore.RefreshCurrentSkiInfo(this.SkiStore.CurrentSki));
            }
        }

        /// <summary>
        /// Loads the user's data in dependency order; weather is loaded only when the activity load
        /// reports success.
        /// </summary>
        protected async Task LoadUsersData()
        {
            // Skis must be loaded first because the activity load takes SkiStore.Skis as its
            // input.
            await this.SkiStore.LoadAsync();

            // load activities for each ski-pair
            var result = await this.ActivityStore.LoadAsync(this.SkiStore.Skis);

            if (result.IsSuccessful)
            {
                this.WeatherStore.Load();
            }
        }

        /// <summary>
        /// WaxHelper menu clicked
        /// </summary>
        public ICommand WaxHelperClickedCommand
        {
            get
            {
                return new MvxCommand(this.DoGoToWaxHelper);
            }
        }

        private void DoGoToWaxHelper()
        {
            ShowViewModel<WaxHelperViewModel>();
        }

        public ICommand HomeCommand
        {
            get
            {
                return new MvxCommand(this.DoGoHome);
            }
        }

        private void DoGoHome()
        {
            this.ShowViewModel<MainMenuViewModel>();
        }

        /// <summary>
        /// Weather info clicked
        /// </summary>
        public ICommand WeatherMenuClickCommand
        {
            get
            {
                return new MvxCommand<int>(this.DoGoToWeather);
            }
        }

        private void DoGoToWeather(int position)
        {
            // The list position passed by the view is not used; the details screen always opens
            // with the current local date and time as its forecastDate navigation parameter.
            this.ShowViewModel<WeatherDetailsViewModel>(new { forecastDate = DateTime.Now });
        }

        /// <summary>
        /// Item From list (of skis) selected
        /// </summary>
        public ICommand SkiSelectedCommand
        {
            get
            {
                return new MvxCommand<SkiPairModelDTO>(this.DoSelectSki);
            }
        }

        /// <summary>
        /// Makes the tapped ski current, then routes: if it is the ski most recently added, the wax
        /// helper opens once, otherwise ski details open. Example: after adding a ski with Id 7,
        /// LastAddedSki is 7, so the first tap on ski 7 opens the wax helper and clears the marker,
        /// and a second tap opens details.
        /// </summary>
        private void DoSelectSki(SkiPairModelDTO ski)
        {
            var skiStore = Mvx.Resolve<SkiStore>();

            skiStore.SetCurrentSki(ski.Id);

            // Are we supposed to be lead to the wax-helper?
            if (skiStore.LastAddedSki == skiStore.CurrentSki.Id)
            {
                // Clearing the marker to 0 makes the wax-helper redirect a one-time event; without
                // it every later tap on that ski would skip the details screen.
                skiStore.LastAddedSki = 0;
                this.ShowViewModel<WaxHelperViewModel>();
                return;
            }

            // Go to ski-details
            this.ShowViewModel<SkiDetailsViewModel>();
        }

        /// <summary>
        /// Userinfo clicked
        /// </summary>
        public ICommand MyDraberenMenuClickCommand
        {
            get
            {
                return new MvxCommand(this.DoGoToMyDraberen);
            }
        }

        protected void DoGoToMyDraberen()
        {
            this.ShowViewModel<MyDraberenViewModel>();
        }

        /// <summary>
        /// Tracking clicked
        /// </summary>
        public ICommand TrackingMenuClickCommand
        {
            get
            {
                return new MvxCommand(this.DoGoToTracking);
            }
        }

        private void DoGoToTracking()
        {
            this.ShowViewModel<PrepareSkiViewModel>();
        }

        /// <summary>
        /// Item for grinding menu
        /// </summary>
        public ICommand GrindMenuClickCommand
        {
            get
            {
                return new MvxCommand(this.DoGoGrind);
            }
        }

        private void DoGoGrind()
        {
            this.ShowViewModel<GrindViewModel>();
        }

        /// <summary>
        /// My-activities clicked
        /// </summary>
        public ICommand MyActivitiesMenuClickCommand
        {
            get
            {
                return new MvxCommand(this.DoGoToMyActivities);
            }
        }

        private void DoGoToMyActivities()
        {
            this.ShowViewModel<MyActivitiesViewModel>();
        }

        public ICommand UserProfileMenuClickCommand
        {
            get
            {
                return new MvxCommand(this.DoGoToUserProfile);
            }
        }

        private void DoGoToUserProfile()
        {
            this.ShowViewModel<UserViewModel>();
        }

        /// <summary>
        /// Videolist clicked
        /// </summary>
        public ICommand VideoListMenuClickCommand
        {
            get
            {
                return new MvxCommand(this.DoGoToVideoList);
            }
        }

        private void DoGoToVideoList()
        {
            this.ShowViewModel<VideoListViewModel>();
        }

        /// <summary>
        /// Newslist clicked
        /// </summary>
        public ICommand NewsListMenuClickCommand
        {
            get
            {
                return new MvxCommand(this.DoGoToNewsList);
            }
        }

        private void DoGoToNewsList()
        {
            this.ShowViewModel<NewsListViewModel>();
        }

        /// <summary>
        /// Property to control ski-drawer from code.
        /// </summary>
        public bool OpenSkiDrawer
        {
            get => this._openSkiDrawer;
            set
            {
                _openSkiDrawer = value;
                // The setter notifies on every set, even when the value is unchanged, so repeated
                // sets from code still reach the view.
                RaisePropertyChanged(() => OpenSkiDrawer);
            }
        }

        /// <summary>
        /// Property to control if product-info should be hidden or not.
        /// </summary>
        public bool HideProductInfo
        {
            get => _hideProductInfo;
            set
            {
                _hideProductInfo = value;
                RaisePropertyChanged(() => HideProductInfo);
            }
        }

        /// <summary>
        /// Open/close ski drawer
        /// </summary>
        public ICommand SkiDrawerCommand
        {
            get
            {
                return new MvxCommand(this.DoSkiDrawer);
            }
        }

        /// <summary>
        /// Toggle OpenSkiDrawer-property
        /// </summary>
        private void DoSkiDrawer()
        {
            // Flips the current state, so one command serves both opening and closing the drawer.
            OpenSkiDrawer = !OpenSkiDrawer;
        }

        /// <summary>
        /// property to control if wax-helper menu should be displayed on top of this current view or not.
        /// </summary>
        public bool OpenWaxHelperDialog
        {
            get => _openWaxHelperDialog;
            set
            {
                _openWaxHelperDialog = value;
                RaisePropertyChanged(() => OpenWaxHelperDialog);
            }
        }
    }
}
