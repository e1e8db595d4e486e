/*
 * Loads news from an RSS feed into a bindable list and opens a detail view model for a selected
 * item. LoadList runs DoLoadList, which raises the loading and network-activity flags, parses the
 * feed and replaces the list. Failures are only traced, and the finally block clears both flags
 * either way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Draberen.XC.Core.Models.Rss;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform;
using Draberen.XC.Core.Network;

namespace Draberen.XC.Core.ViewModels
{
    public class NewsListViewModel : BaseNavigationViewModel
    {
        /// <summary>
        /// Reads and writes NewsItems; only setting List raises the change notification.
        /// </summary>
        public List<RssItem> List
        {
            get { return NewsItems; }
            set { NewsItems = value; RaisePropertyChanged(() => List); }
        }

        /// <summary>
        /// Its setter raises no notification, so views should bind to List.
        /// </summary>
        public List<RssItem> NewsItems { get; set; } = new List<RssItem>();

        public MvxCommand<RssItem> ShowNewsItemCommand
        {
            get { return new MvxCommand<RssItem>(DoShowNewsItem); }
        }

        private void DoShowNewsItem(RssItem newsItem)
        {
            ShowViewModel<NewsItemViewModel>(newsItem);
        }

        public MvxCommand LoadList
        {
            get
            {
                // The outer catch traces anything that escapes DoLoadList's own handler.
                return new MvxCommand(async () =>
                {
                    try
                    {
                        await DoLoadList();
                    }
                    catch (Exception ex)
                    {
                        Mvx.Trace(MvxTraceLevel.Error, "LoadList MvxCommand: " + ex.Message, ex);
                    }
                });
            }
        }

        private async Task DoLoadList()
        {
            try
            {
                IsLoading = true;
                NetworkActivity.Instance.Start();

                // An environment variable overrides the feed address, with a fixed address as the
                // fallback.
                var result = await RssParser.ParseAsync(Environment.GetEnvironmentVariable("DRABERENXC_NEWS_URL") ?? "http://news.skibrand.example/feed/");
                // Assigned through List rather than NewsItems so that bound views are notified.
                List = result.Items.ToList();
            }
            catch (Exception ex)
            {
                Mvx.Trace(MvxTraceLevel.Error, "DoLoadList :" + ex.Message, ex);
            }
            finally
            {
                NetworkActivity.Instance.Stop();
                IsLoading = false;
            }
        }
    }
}
