/*
 * Lists videos from the registered YouTube store and plays a chosen one through the platform
 * presenter, with both actions exposed as bindable commands. Errors from loading or playing are
 * written to the MvvmCross trace, not shown to the user.
 */
using System;
using System.Collections.Generic;
using Draberen.XC.Core.Interfaces.Presenters;
using Draberen.XC.Core.Models.Video;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Mvx = MvvmCross.Platform.Mvx;

namespace Draberen.XC.Core.ViewModels
{
	public class VideoListViewModel : BaseNavigationViewModel
	{
		List<YouTubeVideoModel> _list = new List<YouTubeVideoModel>();

		public VideoListViewModel()
		{
		}

		public IYouTubeStore YouTubeStore
		{
			get
			{
				// Resolved from the MvvmCross container on every access.
				return Mvx.Resolve<IYouTubeStore>();
			}
		}

		public MvxCommand LoadList
		{
			get
			{
				return new MvxCommand(async () =>
				{
					try
					{
						IsLoading = true;
						await this.YouTubeStore.LoadAsync();
					}
					catch (Exception ex)
					{
						MvvmCross.Platform.Mvx.Trace(MvxTraceLevel.Error, "LoadList MvxCommand: " + ex.Message, ex);
					}
					finally
					{
						// Reset in finally so the loading indicator clears whether the load
						// succeeds or throws.
						IsLoading = false;
					}
				});
			}
		}

		public MvxCommand<YouTubeVideoModel> PlaySelectedVideo
		{
			get
			{
				return new MvxCommand<YouTubeVideoModel>(videoModel =>
				{
					try
					{
						// A null video throws inside the try, so it is traced like any presenter
						// error.
						Mvx.Resolve<IYouTubePlayerPresenter>().PlayVideo(videoModel.PlayerUrl, this);
					}
					catch (Exception ex)
					{
						Mvx.Trace(MvxTraceLevel.Error, "PlaySelectedVideo MvxCommand: " + ex.Message, ex);
					}
				});
			}
		}
	}
}
