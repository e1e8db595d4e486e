// Stand-in for MvvmCross 4.x (MvvmCross.Core.Platform.MvxSetup): the order in which a platform setup
// builds the app.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Core.Platform
{
    public abstract class MvxSetup
    {
        public virtual void Initialize()
        {
            InitializePrimary();
            InitializeSecondary();
        }

        public virtual void InitializePrimary()
        {
            // In the library, InitializePrimary builds the IoC container and throws when setup has
            // already started; this stub keeps no state and just resets Mvx on each call.
            Mvx.Reset();
        }

        public virtual void InitializeSecondary()
        {
            InitializeFirstChance();
            PerformBootstrapActions();
            var app = CreateApp();
            Mvx.RegisterSingleton<IMvxApplication>(app);
            app.Initialize();
            InitializeViewDispatcher();
            Mvx.RegisterSingleton<IMvxViewModelLoader>(CreateViewModelLoader());
            InitializeBindings();
            InitializeLastChance();
        }

        protected abstract IMvxApplication CreateApp();

        protected virtual void InitializeFirstChance()
        {
        }

        protected virtual void InitializeLastChance()
        {
        }

        protected virtual void InitializeViewDispatcher()
        {
        }

        protected virtual void InitializeBindings()
        {
        }

        protected virtual IMvxViewModelLoader CreateViewModelLoader()
        {
            return new MvxViewModelLoader();
        }

        /// <summary>The assemblies searched for plugin bootstrap actions.</summary>
        protected virtual IEnumerable<Assembly> GetBootstrapOwningAssemblies()
        {
            return new[] { GetType().Assembly };
        }

        protected virtual void PerformBootstrapActions()
        {
            var actions = GetBootstrapOwningAssemblies().Distinct()
                .SelectMany(a => a.GetTypes())
                .Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition);
            foreach (var type in actions)
            {
                ((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
            }
        }
    }
}
