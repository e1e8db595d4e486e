/*
 * Static wrappers for the user endpoints built on NetworkUtils. Login, update, add and delete go
 * through ExecuteServiceCall, while password reset uses ExecuteRestCall and hands back the raw
 * response.
 */
using Draberen.XC.Core.Messages;
using SolteVan.Common.Models.DTO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Draberen.XC.Core.Services
{
    public class UserService : BaseService
    {
        public static async Task<UserModelDTO> GetUser(object caller, string userName, string password)
        {
            // The credentials go in the Basic Authorization header, not in the address.
            var api = "api/user/get";
            // A throwaway user holding only the credentials makes CreateHttpClient send them as
            // Basic authentication. A null Result, from any failure, triggers a login alert, and
            // null is returned.
            var serviceResult = await NetworkUtils.ExecuteServiceCall<UserModelDTO, UserModelDTO>(caller, api, new UserModelDTO { Email = userName, Password = password });

            if (serviceResult.Result == null)
            {
                AlertMessage.Publish(caller, "Please check username and password", "Login failed.");
            }

            return serviceResult.Result;
        }

        public static async Task<ServiceResponseResult<UserModelDTO>> UpdateUserAsync(object caller, UserModelDTO currentUser, UserModelDTO updatedUser)
        {
            var api = $"api/user/put/{updatedUser.Id}";
            // Authenticates as the current user but PUTs the updated user, addressed by the
            // updated user's id.
            return await NetworkUtils.ExecuteServiceCall<UserModelDTO, UserModelDTO>(caller, api, currentUser, updatedUser, true);
        }

        public static async Task<ServiceResponseResult<UserModelDTO>> AddUserAsync(object caller, UserModelDTO user)
        {
            var api = "api/user/post";
            // Passes no user, so the new account is POSTed without an Authorization header.
            return await NetworkUtils.ExecuteServiceCall<UserModelDTO, UserModelDTO>(caller, api, null, user);
        }

        public static async Task<ServiceResponseResult<UserModelDTO>> DeleteUserAsync(object caller, UserModelDTO user)
        {
            var api = $"api/user/deleteuser/{user.Id}";
            // No body is passed, so this request is a GET, authenticated as the user being
            // removed.
            return await NetworkUtils.ExecuteServiceCall<UserModelDTO, UserModelDTO>(caller, api, user);
        }

        public static async Task<HttpResponseMessage> ResetPassword(string emailAddress)
        {
            // The response belongs to the caller, who must dispose it; a 503 means offline, and a
            // 406 carries the exception message.
            return await NetworkUtils.ExecuteRestCall($"api/user/forgotpassword?email={WebUtility.UrlEncode(emailAddress)}");
        }
    }
}
