/*
 * Wax Helper activity. OnViewModelSet builds the layout, binds the view model's IsKlisterSelected
 * to this view and sets up the weight seek bar; OnCreate then wires the glider text and the info
 * button to play YouTube videos. On each OnResume it either shows a non-cancelable dialog when no
 * ski exists or loads measure data, and a successful load finds the ski illustration and draws it.
 * A static Counter goes up in OnCreate and down in Finish.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;
using draberen.xc.app.droid.Helpers;
using draberen.xc.app.droid.views.baseviews;
using draberen.xc.app.droid.views.dialogs;
using draberen.xc.app.droid.views.frags;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Draberen.XC.Core.ViewModels;
using Draberen.XC.Core.Interfaces.Presenters;
using ModernHttpClient;
using Android.Graphics;
using MvvmCross.Droid.Support.V4;
using Java.Util;

namespace draberen.xc.app.droid.views
{
    [Activity(Label = "Wax Helper", NoHistory = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class WaxHelperView : BaseFragmentActivity<WaxHelperViewModel>
    {
        #region infoButton
        private InfoDialogView _infoDialog;
        private ImageView _infoButton;
        protected override void OnCreate(Bundle bundle)
        {
            Counter++;
            base.OnCreate(bundle);

            // These lookups need the layout set in OnViewModelSet; if base.OnCreate returns
            // without it, they return null and attaching the Click handlers throws.
            _infoButton = FindViewById<ImageView>(Resource.Id.waxhelper_imageViewVideo_button);
            _applyGliderText = FindViewById<CustomFontTextView>(Resource.Id.waxhelper_applyGlider3);

            _applyGliderText.Click += (sender, e) =>
            {
                var presenter = Mvx.Resolve<IYouTubePlayerPresenter>();
                presenter.Parent = this;
                presenter.PlayVideo(
                    "https://www.youtube.com/watch?v=EXAMPLE_VIDEO_1&feature=youtube_gdata_player",
                    ViewModel);
            };
            _infoButton.Click += (sender, e) =>
            {
                var presenter = Mvx.Resolve<IYouTubePlayerPresenter>();
                presenter.Parent = this;
                // Skating skis get the first video and classic skis the second; the glider text
                // always plays the first.
                presenter.PlayVideo(ViewModel.IsSkatingSki
                        ? "https://www.youtube.com/watch?v=EXAMPLE_VIDEO_1&feature=youtube_gdata_player"
                        : "https://www.youtube.com/watch?v=EXAMPLE_VIDEO_2",
                    ViewModel);
            };
        }

        protected override async void OnResume()
        {
            OverridePendingTransition(Resource.Animation.xc_fade_appear, Resource.Animation.xc_fade_disappear);

            base.OnResume();
            // With no ski, a non-cancelable dialog blocks the screen. Its button runs
            // MyDraberenMenuClickCommand instead of loading data.
            if(ViewModel.NoSkiExistsMode)
            {
                // A new dialog is created on each resume in this mode, and OnPause dismisses the
                // current one.
                var trans = FragmentManager.BeginTransaction();
                _infoDialog = new InfoDialogView("You must add at least one skipair to use Wax Helper", ViewModel.MyDraberenMenuClickCommand);
                _infoDialog.Cancelable = false;
                _infoDialog.Show(trans, "INFODIALOG");
            }
            else
            {
                await LoadAsync();
            }
        }

        protected override void OnPause()
        {
            // Dismissed only when it is added and resumed, so a dialog that is already gone is
            // left alone.
            if (_infoDialog != null && _infoDialog.IsAdded && _infoDialog.IsResumed)
            {
                _infoDialog.Dismiss();
            }
            base.OnPause();
        }

        private async Task LoadAsync()
        {
            // On failure the info dialog gets LoadAsync itself as its callback, so the same load
            // can run again; the illustration is looked up only after a success.
            var viewModelResult = await ViewModel.LoadAsync();
            if (!viewModelResult.IsSuccess)
            {
                DialogHelper.ShowInfoDialog(this, "Loading measure data", viewModelResult.Message, LoadAsync);
            }
            else
            {
                _skiZonesImageView = FindViewById<ImageView>(Resource.Id.seekview_illustration);
                RefreshSkiIllustration();
            }
        }

        public static Int32 Counter;

        public override void Finish()
        {
            Counter--;
            base.Finish();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        #endregion
        protected override void OnViewModelSet()
        {
            // Returns before any view work when no view model is set, leaving the layout unloaded.
            if (ViewModel == null)
                return;
            SetContentView(Resource.Layout.WaxHelperView);
            BackgroundHelper.SetBackground(FindViewById(Resource.Id.activityLayout));

            this.SetFragmentViewModel(Resource.Id.waxhelper_button_container);

            var closeButton = FindViewById<ImageView>(Resource.Id.headerActivityBackButton);
            closeButton.Visibility = ViewStates.Invisible;
				
            // Whenever the view model's IsKlisterSelected changes, the binding calls this view's
            // IsKlisterSelected setter, which only redraws the illustration. The getter always
            // returns true, and the value written is not stored.
            var set = this
                .CreateBindingSet<WaxHelperView, WaxHelperViewModel>()
                .Bind(this)
                    .For(v => v.IsKlisterSelected)
                    .To(vm => vm.IsKlisterSelected);
            set.Apply();

            var weightSeekbar = FindViewById<SeekBar>(Resource.Id.weight_seekbar);
            weightSeekbar.Max = ViewModel.WeightMax;
            // Without a current user, the seek bar keeps whatever WeightProgress already holds;
            // Max is always set from WeightMax first.
            if (ViewModel.UserStore.CurrentUser != null)
                ViewModel.WeightProgress = ViewModel.UserStore.CurrentUser.Weight;
        }

        private ImageView _skiZonesImageView;

        public bool IsKlisterSelected
        {
            get { return true;}
            set
            {
                RefreshSkiIllustration();
            }
        }

        /// <summary>
        /// Does nothing until LoadAsync has found the image view. Otherwise, skating shows the
        /// skating image whatever the klister choice, classic with klister shows the klister image,
        /// and classic without klister shows the classic image.
        /// </summary>
        void RefreshSkiIllustration()
        {
            if (_skiZonesImageView != null)
            {
                if (ViewModel.IsSkatingSki)
                {
                    _skiZonesImageView.SetImageResource(Resource.Drawable.seekView_Skating);
                }
                else
                {
                    if (ViewModel.IsKlisterSelected)
                    {
                        _skiZonesImageView.SetImageResource(Resource.Drawable.seekView_Klister);
                    }
                    else
                    {
                        _skiZonesImageView.SetImageResource(Resource.Drawable.seekView_Classic);
                    }
                }
            }
        }

        private CustomFontTextView _applyGliderText;

        /// <summary>
        /// Back goes to the home screen without finishing, so Finish and its Counter decrement do
        /// not run here.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }
    }
}
