using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ModernHttpClient;
using MvvmCross.Plugins.DownloadCache;

namespace draberen.xc.app.droid.services
{
    /// <summary>
    /// Downloads files on the native HTTP handler, at most maxConcurrentDownloads at a time; the
    /// other requests wait for a free slot in the order they came.
    /// </summary>
    public class MvxFastHttpFileDownloader : IMvxHttpFileDownloader
    {
        private static readonly HttpClient _client = new HttpClient(new NativeMessageHandler());
        private readonly SemaphoreSlim _slots;

        public MvxFastHttpFileDownloader(int maxConcurrentDownloads = 30)
        {
            _slots = new SemaphoreSlim(maxConcurrentDownloads);
        }

        /// <summary>
        /// The file is written to a temporary name first and moved into place when complete, so a
        /// failed download leaves no partial file at downloadPath.
        /// </summary>
        public void RequestDownload(string url, string downloadPath, Action success, Action<Exception> error)
        {
            Task.Run(async () =>
            {
                await _slots.WaitAsync();
                var tempPath = downloadPath + ".tmp";
                try
                {
                    using (var response = await _client.GetAsync(url))
                    {
                        response.EnsureSuccessStatusCode();
                        var folder = Path.GetDirectoryName(downloadPath);
                        if (!string.IsNullOrEmpty(folder))
                            Directory.CreateDirectory(folder);
                        using (var file = File.Create(tempPath))
                        {
                            await response.Content.CopyToAsync(file);
                        }
                    }
                    File.Move(tempPath, downloadPath, true);
                }
                catch (Exception exception)
                {
                    File.Delete(tempPath);
                    error?.Invoke(exception);
                    return;
                }
                finally
                {
                    _slots.Release();
                }
                success?.Invoke();
            });
        }
    }
}
