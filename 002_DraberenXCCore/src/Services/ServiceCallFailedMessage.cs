/*
 * Messenger payload published by NetworkUtils.PublishServiceCallException when a service call
 * fails. It carries the exception and a connection status that the publisher sets after
 * construction.
 */
using Draberen.XC.Core.Network;
using SolteVan.Common.Models.DTO;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using System;

namespace Draberen.XC.Core.Services
{
    public class ServiceCallFailedMessage: MvxMessage
    {
        #region Constructors

        public Exception Exception { get; }

        public ServiceCallFailedMessage(object caller, Exception exception) : base(caller)
        {
            Exception = exception;
        }

        #endregion

        public NetworkStatus NetworkConnectionStatus { get; set; }
    }
}
