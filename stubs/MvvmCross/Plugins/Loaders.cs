// Stand-in for the MvvmCross 4.x ResourceLoader, DownloadCache, Json and Location plugins: their loaders,
// the resource loader over the app's assets, and the downloader interface the app registers.
using System;
using System.IO;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.ResourceLoader
{
    /// <summary>Reads the app's bundled assets, as Android's AssetManager does.</summary>
    public class MvxAssetResourceLoader : IMvxResourceLoader
    {
        public void GetResourceStream(string resourcePath, Action<Stream> streamAction)
        {
            using (var stream = Android.App.Application.Context.Assets.Open(resourcePath))
            {
                streamAction(stream);
            }
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IMvxResourceLoader>())
                Mvx.RegisterSingleton<IMvxResourceLoader>(new MvxAssetResourceLoader());
        }
    }
}

namespace MvvmCross.Plugins.DownloadCache
{
    public interface IMvxHttpFileDownloader
    {
        void RequestDownload(string url, string downloadPath, Action success, Action<Exception> error);
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        /// <summary>
        /// EnsureLoaded registers nothing here, unlike the real DownloadCache loader, which
        /// registers its downloader and cache services; the Json and Location loaders below
        /// likewise register no converter or watcher.
        /// </summary>
        public void EnsureLoaded()
        {
        }
    }
}

namespace MvvmCross.Plugins.Json
{
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
        }
    }
}

namespace MvvmCross.Plugins.Location
{
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
        }
    }
}
