/*
 * Base for the service classes: it gives them static helpers that publish MvvmCross messages,
 * including an ErrorMessage wrapping an exception, through a messenger resolved on each call.
 */
using Draberen.XC.Core.Messages;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using System;

namespace Draberen.XC.Core.Services
{
    public class BaseService
    {
        protected static void FireErrorMessage(object sender, Exception e)
        {
            FireMessage(new ErrorMessage(sender, e));
        }

        protected static void FireMessage(MvxMessage message)
        {
            Mvx.Resolve<IMvxMessenger>().Publish(message);
        }
    }
}
