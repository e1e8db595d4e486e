/*
 * Lists the outcomes a service call can report: success, missing local data, no network, a
 * client-side exception, or server-side failures such as an error, a bad request, an unauthorized
 * call or an internal exception.
 */
using System.Net.NetworkInformation;
using Android.Content;
using Draberen.XC.Core.Network;
using SolteVan.Common.Models.DTO;
using ModernHttpClient;
using MvvmCross.Platform;
using Newtonsoft.Json;
using System.Net.Http;
using Android.OS;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.DownloadCache;
using System.Net.Http.Headers;

namespace Draberen.XC.Core.Services
{
    /// <summary>
    /// Values are numbered from zero in declaration order, so inserting a member changes the
    /// numbers of every member after it.
    /// </summary>
    public enum ServiceResponseStatusCode
    {
        Successful,
        LocalDataNotSet,
        NoNetwork,
        InternalClientException,
        ErrorWithServer,
        BadRequest,
        Unauthorized,
        InternalServerException,
    }
}
