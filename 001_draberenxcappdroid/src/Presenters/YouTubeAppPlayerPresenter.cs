/*
 * Plays a video by handing its URL to whichever Android app handles a view intent, started from
 * the Activity stored in Parent.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Draberen.XC.Core.Interfaces.Presenters;
using MvvmCross.Core.ViewModels;
using System;

namespace draberen.xc.app.droid.Presenters
{
    public class YouTubeAppPlayerPresenter : IYouTubePlayerPresenter
    {
        /// <summary>
        /// For android, the Parent must be an Activity
        /// </summary>
        public object Parent{ get; set; } 

        public void PlayVideo(string playerUrl, IMvxViewModel requestingViewModel)
        {
            if (null == Parent)
            {
                throw new ArgumentException("For android, a IYouTubePlayerPresenter.Parent must be specified before calling PlayVideo");
            }

            var url = Android.Net.Uri.Parse(playerUrl);
            var intent = new Intent(Intent.ActionView, url);
            // Parent must be an Activity; any other object makes this cast throw
            // InvalidCastException.
            var parent = (Activity)Parent;
            parent.StartActivity(intent);
        }
    }
}
