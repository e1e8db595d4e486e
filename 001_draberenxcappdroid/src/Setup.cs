/*
 * Configures MvvmCross for the Android app. It creates the shared core application, swaps in the
 * app's own navigation presenter and view model loader, registers platform services as singletons,
 * and adds a custom binding target. Registrations are split by phase: network activity and
 * main-thread utilities go in before the base first-chance setup, and the remaining services and
 * the error dialog hook go in before the base last-chance setup.
 */
using Android.Content;
using Android.Widget;
using Android.Views;

using MvvmCross.Binding.Binders;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Droid.Views;

using Draberen.XC.Core;
using draberen.xc.app.droid.TargetBindings;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Plugins.DownloadCache;
using Draberen.XC.Core.Network;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using Draberen.XC.Core.Interfaces;
using draberen.xc.app.droid.Helpers;
using draberen.xc.app.droid.Presenters;
using Draberen.XC.Core.Interfaces.Presenters;
using Draberen.XC.Core.Helpers;
using draberen.xc.app.droid.services;
using draberen.xc.app.droid.views.dialogs;

namespace draberen.xc.app.droid
{
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext)
            : base(applicationContext)
        {
        }

        protected override IMvxApplication CreateApp()
        {
            // The view dispatcher is set up here by calling the base version directly, because
            // this class's own override is empty.
            base.InitializeViewDispatcher();
            return new Draberen.XC.Core.App();
        }

        protected override void InitializeFirstChance()
        {
            NetworkActivity.Initialize(ApplicationContext);

            // A singleton registered with a factory is created on first resolve, not at
            // registration.
            Mvx.RegisterSingleton<IMainThreadUtils>(() => new MainThreadUtils());

            base.InitializeFirstChance();
        }

        protected override void InitializeLastChance()
        {
            Mvx.RegisterSingleton<IYouTubePlayerPresenter>(() => new YouTubeAppPlayerPresenter());
            Mvx.RegisterSingleton<LocationOrchestratorBase>(() => new LocationOrchestrator());
            Mvx.RegisterSingleton<ILocationProvider>(() => new LocationProvider(ApplicationContext));
            Mvx.RegisterSingleton<IMvxHttpFileDownloader>(() => new MvxFastHttpFileDownloader(30));
            // Errors reported through IErrorReporter pop up over the activity in front.
            Mvx.Resolve<IErrorSource>().ErrorReported += (sender, args) =>
                new ErrorDialogView(args.Message).Show(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.FragmentManager, "ErrorDialog");
            base.InitializeLastChance();
        }

        protected override void InitializeViewDispatcher()
        {
            // nothin' special
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new DraberenNavigationPresenter();
        }

        protected override IMvxViewModelLoader CreateViewModelLoader()
        {
            // Replaces the stock loader, so each view model type yields one shared instance for
            // the life of the process.
            return new DraberenViewModelLoader();
        }


        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);

            // Adds a TextChanged binding target to every TextView, so a layout can bind a command
            // that runs on each text change.
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("TextChanged", view => new TextChangedEventBinding(view)));
        }
    }
}
