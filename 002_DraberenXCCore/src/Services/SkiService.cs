/*
 * Static wrappers for the ski endpoints. Each builds a relative API path, sometimes with an
 * encoded query value, and delegates to NetworkUtils.ExecuteServiceCall with the caller's
 * credentials. The generic arguments decide whether the envelope's data comes back as a list or as
 * its first item. Two methods post-process the result: one converts registration dates to local
 * time, and the other lifts the measures out of a ski pair.
 */
using SolteVan.Common.Models.DTO;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Draberen.XC.Core.Services
{
    public class SkiService : BaseService
    {
        public static async Task<ServiceResponseResult<IEnumerable<SkiPairModelDTO>>> GetSkisForUserAsync(object caller, UserModelDTO user)
        {
            Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "DRABERENXC", $"SkiService - Entering GetSkisForUserAsync");

            var api = $@"api/ski/GetSkiPairsByUserId?userId={user.Id}";

            Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "DRABERENXC", $"SkiService - User Id: {user.Id}");


            var serviceResult = await NetworkUtils.ExecuteServiceCall<SkiPairModelDTO, IEnumerable<SkiPairModelDTO>>(caller, api, user);
            if (serviceResult.IsSuccessful)
            {
                if (serviceResult.Result != null)
                {
                    foreach (var skiPair in serviceResult.Result)
                    {
                        // Registration dates are read as Europe/Oslo time and converted to the
                        // device's local zone. This only runs on a successful response with a
                        // non-null list.
                        skiPair.RegisteredDate = TimeZoneInfo.ConvertTime(skiPair.RegisteredDate, TimeZoneInfo.FindSystemTimeZoneById("Europe/Oslo"), TimeZoneInfo.Local);
                    }
                }
            }

            return serviceResult;
        }

        public static async Task<ServiceResponseResult<FactorySkiModelDTO>> FindSkiByRfidAsync(object caller, string rfid, UserModelDTO user)
        {
            // UrlEncode stops characters such as & or spaces in the scanned value from breaking
            // the query string.
            var api = $"api/ski/FindFactorySkiByRFID?rfid={WebUtility.UrlEncode(rfid)}";
            return await NetworkUtils.ExecuteServiceCall<FactorySkiModelDTO, FactorySkiModelDTO>(caller, api, user);
        }

        public static async Task<ServiceResponseResult<FactorySkiModelDTO>> FindSkiBySerialNumberAsync(object caller, string serialNumber, UserModelDTO user)
        {
            var api = $"api/ski/FindFactorySkiBySerialNumber?serialNumber={WebUtility.UrlEncode(serialNumber)}";
            return await NetworkUtils.ExecuteServiceCall<FactorySkiModelDTO, FactorySkiModelDTO>(caller, api, user);
        }

        public static async Task<ServiceResponseResult<SkiPairModelDTO>> AddSkiAsync(object caller, string rfid, UserModelDTO user)
        {
            var api = $"api/ski/AddSkiPair";
            // The RFID string is the body, so it is POSTed as a JSON string literal.
            return await NetworkUtils.ExecuteServiceCall<SkiPairModelDTO, SkiPairModelDTO>(caller, api, user, rfid);
        }

        public static async Task<ServiceResponseResult<SkiPairModelDTO>> UpdateSkiPairAsync(object caller, SkiPairModelDTO skiPair, UserModelDTO user)
        {
            var api = $"api/ski/UpdateSkiPair";
            return await NetworkUtils.ExecuteServiceCall<SkiPairModelDTO, SkiPairModelDTO>(caller, api, user, skiPair, true);
        }

        public static async Task<ServiceResponseResult<IEnumerable<SkiPairMeasureDTO>>> GetSkiMeasuresAsync(object caller, int skiId, UserModelDTO user)
        {
            var api = $"api/ski/GetSkiPairMeasures?skiPairId={skiId}";
            // Requests the pair itself, so DeserializeServerResponse keeps only the first item.
            // Its SkiMeasures, along with the status, error and failure envelope, are then copied
            // into a new result of the list type; a null pair leaves Result null.
            var response = await NetworkUtils.ExecuteServiceCall<SkiPairModelDTO, SkiPairModelDTO>(caller, api, user);

            var newResult = new ServiceResponseResult<IEnumerable<SkiPairMeasureDTO>>();
            if (response.Result != null)
            {
                newResult.Result = response.Result.SkiMeasures;
            }

            newResult.ResponseMessageFailure = response.ResponseMessageFailure;
            newResult.Error = response.Error;
            newResult.ServiceStatusCode = response.ServiceStatusCode;

            return newResult;
        }

        public static async Task<ServiceResponseResult<SkiPairModelDTO>> DeleteSkiPairAsync(object caller, SkiPairModelDTO skiPair, UserModelDTO user)
        {
            var api = $"api/Ski/SetSkiPairInactive/{skiPair.Id}";
            // No body is passed, so this request is sent as a GET.
            return await NetworkUtils.ExecuteServiceCall<SkiPairModelDTO, SkiPairModelDTO>(caller, api, user);
        }
    }
}
