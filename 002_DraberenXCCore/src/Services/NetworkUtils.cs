/*
 * Central HTTP plumbing for the service classes. It builds JSON clients against a base address
 * taken from an environment variable, optionally with Basic credentials, and runs GET, POST or PUT
 * calls through ExecuteServiceCall. That method checks connectivity first, sends the request, then
 * hands the reply to DeserializeServerResponse. DeserializeServerResponse unwraps the server's
 * ResponseMessageDTO envelope into a ServiceResponseResult and maps the HTTP status onto
 * ServiceResponseStatusCode. Exceptions are turned into failed results and announced through
 * PublishServiceCallException on the MvvmCross messenger. The messenger and the network status
 * provider are resolved lazily and cached in static fields, each behind its own lock.
 */
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Network;
using Draberen.XC.Core.Stores;
using SolteVan.Common.Models.DTO;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace Draberen.XC.Core.Services
{
    public static class NetworkUtils
    {
        #region Private fields

        #region Message Center

        /// <summary>
        /// Guards the lazy lookup of _messenger, so that concurrent first accesses resolve it under
        /// one lock.
        /// </summary>
        private static readonly object MessengerLock = new object();

        #endregion

        #region Network status provider

        /// <summary>
        /// Guards the lazy lookup of _networkStatusProvider in the same way, so that only one
        /// thread performs the first resolution.
        /// </summary>
        private static readonly object NetworkStatusProviderLock = new object();

        #endregion

        #endregion

        #region Exceptions

        /// <summary>
        /// Carries a non-success HTTP response so that catch blocks, such as the one in
        /// TypesService, can log its status code. Message reports the response's reason phrase
        /// instead of a fixed text.
        /// </summary>
        public class ServiceCallException: ApplicationException
        {
            public HttpResponseMessage Response { get; }

            public ServiceCallException(HttpResponseMessage response)
            {
                Response = response;
            }
            public override string Message => Response.ReasonPhrase;
        }

        #endregion

        #region Public methods
        
        /// <summary>
        /// Read once when the type is initialised, so a later change to the environment variable
        /// has no effect. Relative api paths are resolved against this value by HttpClient, so it
        /// needs a trailing slash; without one, the last path segment would be replaced rather than
        /// extended.
        /// </summary>
        public static readonly string Baseadress = Environment.GetEnvironmentVariable("DRABERENXC_API_URL") ?? "https://webapi.rfidservice.example/rfid/v4/prod/";
        /// <summary>
        /// Parses Baseadress on every access; an invalid value throws UriFormatException here and
        /// in CreateHttpClient.
        /// </summary>
        public static string Host => new Uri(Baseadress).Host;

        #endregion

        #region Private and shared properties

        #region Message Center

        private static IMvxMessenger _messenger;
        /// <summary>
        /// Resolved on first access with TryResolve. If no messenger is registered yet, the field
        /// stays null and the lookup is retried on the next access.
        /// </summary>
        private static IMvxMessenger Messenger
        {
            get
            {
                lock (MessengerLock)
                {
                    if (_messenger == null)
                    {
                        Mvx.TryResolve(out _messenger);
                    }

                    return _messenger;
                }
            }
        }

        #endregion

        #region Network status provider

        private static INetworkStatusProvider _networkStatusProvider;

        public static INetworkStatusProvider NetworkStatusProvider
        {
            get
            {
                lock (NetworkStatusProviderLock)
                {
                    // Uses Resolve rather than TryResolve, so a missing registration throws; once
                    // found, the instance is cached for all later calls.
                    return _networkStatusProvider ?? (_networkStatusProvider = Mvx.Resolve<INetworkStatusProvider>());
                }
            }
        }

        /// <summary>
        /// Holds the caller until the device is connected and the host answers, showing a retry
        /// alert after each failed check. IsHostReachable is only awaited when IsConnected is true,
        /// because || stops at the first true operand.
        /// </summary>
        public static async Task WaitForNetwork()
        {
            while (!NetworkStatusProvider.IsConnected || !await NetworkStatusProvider.IsHostReachable())
            {
                await GuiUtils.Alert(
                    "No network or host unrechable\nPlease check network settings",
                    "Cannot continue", "Retry"
                );
            }
        }

        #endregion
        
        /// <summary>
        /// Looked up from the UserStore registration on each access, so it reflects whichever user
        /// the store holds at that moment.
        /// </summary>
        public static UserModelDTO CurrentUser => Mvx.Resolve<UserStore>().CurrentUser;

        #endregion

        #region Private methods

        /// <summary>
        /// The Authorization header is only set for a non-null user; passing null, as AddUserAsync
        /// does, sends the request without credentials.
        /// </summary>
        public static HttpClient CreateHttpClient(UserModelDTO user)
        {
            var httpClient = CreateHttpClient();
            if (user != null)
            {
                httpClient.DefaultRequestHeaders.Authorization = GetAuthenticationHeaderValue(user.Email, user.Password);
            }
            return httpClient;
        }

        /// <summary>
        /// Each call creates a new client on the platform handler; callers own the client and
        /// dispose it after the request.
        /// </summary>
        public static HttpClient CreateHttpClient() {

            var httpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler())
            {
                BaseAddress = new Uri(Baseadress),
            };

            // Asks the server for JSON, which DeserializeServerResponse expects when it parses the
            // envelope.
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            return httpClient;
        }

        /// <summary>
        /// Builds an HTTP Basic header: the user name and password are joined with a colon, UTF-8
        /// encoded and Base64-encoded. For example, user a and password b give the text a:b and the
        /// value YTpi.
        /// </summary>
        public static AuthenticationHeaderValue GetAuthenticationHeaderValue(string userName, string password)
        {
            var encoding = Encoding.UTF8;
            var combined = $@"{userName}:{password}";
            return new AuthenticationHeaderValue(@"Basic", Convert.ToBase64String(encoding.GetBytes(combined)));
        }

        /// <summary>
        /// Logs the failure, then broadcasts a ServiceCallFailedMessage with the current connection
        /// status so that subscribers can tell an offline failure from a server one. A
        /// ServiceCallException is logged with its response's status code; other exceptions are
        /// logged with their message and stack trace.
        /// </summary>
        public static void PublishServiceCallException(object caller, Exception ex)
        {
            if (ex is ServiceCallException e) {
                Mvx.Trace(MvxTraceLevel.Error, $"Failed to make service call, {e.Response.StatusCode},{e.Response.Content}", ex);
            } else {
                Mvx.Trace(MvxTraceLevel.Error, $"Failed to make service call, {ex.Message},{ex.StackTrace}", ex);
            }
            var msg = new ServiceCallFailedMessage(caller, ex)
            {
                NetworkConnectionStatus = NetworkStatusProvider.NetworkConnectionStatus
            };
            Messenger.Publish(msg);
        }

        /// <summary>
        /// When the device is offline, returns false with a ready NoNetwork result, so
        /// ExecuteServiceCall skips the request. When online, the out value stays null and is later
        /// replaced by the deserialized reply.
        /// </summary>
        private static bool CheckNetwork<TResult>(out ServiceResponseResult<TResult> serviceResponse)
        {
            serviceResponse = null;
            if (!NetworkStatusProvider.IsConnected)
            {
                serviceResponse = new ServiceResponseResult<TResult>
                {
                    ServiceStatusCode = ServiceResponseStatusCode.NoNetwork,
                };

                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns an HTTP reply into a ServiceResponseResult. For a success status, the body is
        /// parsed as an envelope with TDomainType data, and a false Success flag gives
        /// ErrorWithServer with the envelope's message as Error. For any other status, the body is
        /// tried as a string envelope to collect error codes, and Error carries the reason phrase.
        /// Returns null when the response or its content is null.
        /// </summary>
        public static async Task<ServiceResponseResult<TResult>> DeserializeServerResponse<TDomainType, TResult>(HttpResponseMessage httpResponse)
            where TDomainType : class
            where TResult : class
        {
            // ServiceResponseResult has a public parameterless constructor, so this lookup finds
            // it.
            var constructor = typeof(ServiceResponseResult<TResult>).GetConstructor(Type.EmptyTypes);

            if (constructor != null)
            {
                var serviceResponse = (ServiceResponseResult<TResult>)constructor.Invoke(null);

                if (httpResponse?.Content != null)
                {
                    var msg = await httpResponse.Content.ReadAsStringAsync();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        var responseMessageDTO = JsonConvert.DeserializeObject<ResponseMessageDTO<TDomainType>>(msg);
                        if (responseMessageDTO.Success)
                        {
                            serviceResponse.ServiceStatusCode = ServiceResponseStatusCode.Successful;

                            if (responseMessageDTO.Data != null)
                            {
                                // Chooses how to fill Result from the envelope's data list. When
                                // TResult is a generic collection of TDomainType, such as
                                // IEnumerable<SkiPairModelDTO>, the whole list is passed through.
                                // Otherwise, such as with TResult FactorySkiModelDTO, only the
                                // first item is kept, and an empty list leaves Result null.
                                if (IsIEnumerableOfType(typeof(TResult), typeof(TDomainType)))
                                {
                                    serviceResponse.Result = (TResult)(object)responseMessageDTO.Data;
                                }
                                else
                                {
                                    serviceResponse.Result = responseMessageDTO.Data.FirstOrDefault() as TResult;
                                }
                            }
                        }
                        else
                        {
                            serviceResponse.ServiceStatusCode = ServiceResponseStatusCode.ErrorWithServer;
                            serviceResponse.Error = new Exception(responseMessageDTO.Message);
                        }
                    }
                    else
                    {
                        try
                        {
                            var responseMessageDTO = JsonConvert.DeserializeObject<ResponseMessageDTO<string>>(msg);
                            serviceResponse.ResponseMessageFailure = responseMessageDTO;
                        }
                        catch (JsonException)
                        {
                            // A body that is not the JSON envelope leaves no failure message; the status below still tells the error.
                        }
                        serviceResponse.Error = new Exception(httpResponse.ReasonPhrase);
                    }

                    // Refines the status from the HTTP code. 400 and 401 get their own codes; the
                    // listed other 4xx codes and the 5xx codes become ErrorWithServer; 1xx, 3xx
                    // and any unlisted code keep the current value. For example, a 302 keeps the
                    // constructor's Successful status, but Error already holds the reason phrase,
                    // so IsSuccessful is still false.
                    switch (httpResponse.StatusCode)
                    {
                        // Success code range: the status is the one the body's Success flag set above
                        case HttpStatusCode.OK:
                        case HttpStatusCode.Created:
                        case HttpStatusCode.Accepted:
                        case HttpStatusCode.NonAuthoritativeInformation:
                        case HttpStatusCode.NoContent:
                        case HttpStatusCode.ResetContent:
                        case HttpStatusCode.PartialContent: break;
                        // Client error range
                        case HttpStatusCode.BadRequest: serviceResponse.ServiceStatusCode = ServiceResponseStatusCode.BadRequest; break;
                        case HttpStatusCode.Unauthorized: serviceResponse.ServiceStatusCode = ServiceResponseStatusCode.Unauthorized; break;
                        case HttpStatusCode.Forbidden:
                        case HttpStatusCode.NotFound:
                        case HttpStatusCode.MethodNotAllowed:
                        case HttpStatusCode.NotAcceptable:
                        case HttpStatusCode.ProxyAuthenticationRequired:
                        case HttpStatusCode.RequestTimeout:
                        case HttpStatusCode.Conflict:
                        case HttpStatusCode.Gone:
                        case HttpStatusCode.LengthRequired:
                        case HttpStatusCode.PreconditionFailed:
                        case HttpStatusCode.RequestEntityTooLarge:
                        case HttpStatusCode.RequestUriTooLong:
                        case HttpStatusCode.UnsupportedMediaType:
                        case HttpStatusCode.RequestedRangeNotSatisfiable:
                        case HttpStatusCode.ExpectationFailed:
                        case HttpStatusCode.UpgradeRequired:
                            serviceResponse.ServiceStatusCode = ServiceResponseStatusCode.ErrorWithServer;
                            break;
                        // Server error range
                        case HttpStatusCode.InternalServerError:
                        case HttpStatusCode.NotImplemented:
                        case HttpStatusCode.BadGateway:
                        case HttpStatusCode.ServiceUnavailable:
                        case HttpStatusCode.GatewayTimeout:
                        case HttpStatusCode.HttpVersionNotSupported:
                            serviceResponse.ServiceStatusCode = ServiceResponseStatusCode.ErrorWithServer;
                            break;
                        // Information range
                        case HttpStatusCode.Continue:
                            break;
                        // Redirect range
                        case HttpStatusCode.MultipleChoices:
                        case HttpStatusCode.Moved:
                        case HttpStatusCode.Redirect:
                        case HttpStatusCode.SeeOther:
                        case HttpStatusCode.NotModified:
                        case HttpStatusCode.UseProxy:
                        case HttpStatusCode.Unused:
                        case HttpStatusCode.TemporaryRedirect:
                        break;
                    }

                    return serviceResponse;
                }
            }

            return null;
        }

        /// <summary>
        /// True only for a constructed generic type that implements non-generic IEnumerable and
        /// whose first type argument equals ofType. IEnumerable&lt;SkiPairModelDTO&gt; checked
        /// against SkiPairModelDTO gives true; a plain class, or List&lt;string&gt; checked against
        /// SkiPairModelDTO, gives false.
        /// </summary>
        public static bool IsIEnumerableOfType(Type candidate, Type ofType)
        {
            if (candidate.IsConstructedGenericType)
            {
                if (candidate.GetInterfaces().Any(interfaceType =>
                {
                    return (interfaceType == typeof(System.Collections.IEnumerable));
                }))
                {
                    return (ofType == candidate.GetGenericArguments()[0]);
                }
            }
            return false;
        }

        /// <summary>
        /// Runs one request and turns request failures into a failed result instead of throwing.
        /// With no postData it sends a GET. Otherwise postData is JSON-serialized and sent with PUT
        /// when update is true, or POST when it is false, so a plain string such as an RFID is sent
        /// as a quoted JSON string literal. The user's credentials, if any, go in a Basic header.
        /// </summary>
        public static async Task<ServiceResponseResult<TResult>> ExecuteServiceCall<TDomainType, TResult>(object sender, string api, UserModelDTO user = null, object postData = null, bool update = false)
            where TDomainType : class
            where TResult : class
        {
            Core.Network.NetworkActivity.Instance.Start();

            HttpResponseMessage httpResponse = null;
            ServiceResponseResult<TResult> serviceResponse;
            try
            {
                // When offline, CheckNetwork has already filled serviceResponse with NoNetwork,
                // and neither a request nor a failure message is sent.
                if (CheckNetwork(out serviceResponse))
                {
                    using var httpClient = CreateHttpClient(user);

                    if (postData == null)
                    {
                        httpResponse = await httpClient.GetAsync(api);
                    }
                    else
                    {
                        var postBody = JsonConvert.SerializeObject(postData);
                        if (update)
                        {
                            httpResponse = await httpClient.PutAsync(
                                api,
                                new StringContent(postBody, Encoding.UTF8, "application/json")
                            );
                        }
                        else
                        {
                            httpResponse = await httpClient.PostAsync(
                                api,
                                new StringContent(postBody, Encoding.UTF8, "application/json")
                            );
                        }
                    }

                    serviceResponse = await DeserializeServerResponse<TDomainType, TResult>(httpResponse);
                }
            }
            catch (Java.Net.UnknownHostException ex)
            {
                // On Android, an unresolvable host surfaces as this Java exception and is reported
                // as NoNetwork rather than as a server fault. This clause must come before the
                // general Exception clause to be reached.
                serviceResponse = new ServiceResponseResult<TResult>
                {
                    ServiceStatusCode = ServiceResponseStatusCode.NoNetwork,
                    Error = ex
                };
                PublishServiceCallException(sender, ex);
            }
            catch (Exception ex)
            {
                // Any other failure, including timeouts and JSON parse errors in the success
                // branch of DeserializeServerResponse, is reported as InternalServerException.
                serviceResponse = new ServiceResponseResult<TResult>
                {
                    ServiceStatusCode = ServiceResponseStatusCode.InternalServerException,
                    Error = ex
                };
                PublishServiceCallException(sender, ex);
            }
            finally
            {
                // The response is disposed here, after its content has been read into
                // serviceResponse; the using declaration disposes only the client.
                httpResponse?.Dispose();
            }

            // Stop is reached on every path, because the catch clauses absorb all exceptions.
            Core.Network.NetworkActivity.Instance.Stop();

            return serviceResponse;
        }

        /// <summary>
        /// Returns the raw HTTP response instead of a ServiceResponseResult, and the caller owns
        /// and disposes it. When offline, the untouched 503 default is returned. An exception gives
        /// 406 with the exception message as the reason phrase, so callers only need to inspect the
        /// status.
        /// </summary>
        public static async Task<HttpResponseMessage> ExecuteRestCall(string api)
        {
            var httpResponse = new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);        //default response, overridden by actual result

            try
            {
                Core.Network.NetworkActivity.Instance.Start();

                if (NetworkStatusProvider.IsConnected)
                {

                    using (var client = CreateHttpClient())
                    {
                        httpResponse = await client.GetAsync(api);
                        // Returning inside using disposes the client but not the response, which
                        // is handed to the caller.
                        return httpResponse;
                    }
                }
                return httpResponse;
            }
            catch (Exception ex)
            {
                httpResponse.StatusCode = HttpStatusCode.NotAcceptable;
                httpResponse.ReasonPhrase = ex.Message;
                return httpResponse;
            }
            finally
            {
                Core.Network.NetworkActivity.Instance.Stop();
            }
        }

        #endregion
    }
}
