/*
 * Constructing it calls Start and disposing it calls Stop on NetworkActivity.Instance, so a using
 * block brackets network work and Stop runs even when the block throws.
 */
using System;

using Android.App;
using Android.Content;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;

namespace Draberen.XC.Core.Network
{
    public class AutoNetworkActivity : IDisposable
    {
        public AutoNetworkActivity()
        {
            NetworkActivity.Instance.Start();
        }

        #region IDisposable Members

        public void Dispose()
        {
            NetworkActivity.Instance.Stop();
        }

        #endregion
    }
}
