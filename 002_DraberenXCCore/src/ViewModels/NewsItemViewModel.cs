/*
 * Holds one RSS item handed over by navigation and raises a change notification when it is set.
 */
using Draberen.XC.Core.Converters;
using Draberen.XC.Core.Models.Rss;

namespace Draberen.XC.Core.ViewModels
{
	public class NewsItemViewModel : BaseNavigationViewModel
	{
		private RssItem _newsItem;

		public void Init(RssItem newsItem)
		{
			NewsItem = newsItem;
		}

		public RssItem NewsItem
		{
			get { return _newsItem; }
			set { _newsItem = value; RaisePropertyChanged(() => NewsItem); }
		}
	}
}
