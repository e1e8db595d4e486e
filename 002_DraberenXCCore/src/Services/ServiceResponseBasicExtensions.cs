/*
 * Turns service responses into view-model results and wraps the awaiting of a service task with a
 * busy flag. GetViewModelResultFromServiceResponse maps the status code to a user message and, for
 * failures, turns the server's error codes into ErrorList entries that pair each code with
 * readable text. ExecuteServiceResponseTaskAsync sets a bool property on an owner object to true
 * while the task is awaited and back to false afterwards. It turns an exception into a response of
 * the same type with status InternalClientException, which the mapping method then reports through
 * its default branch.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

using Draberen.XC.Core.ViewModels;

namespace Draberen.XC.Core.Services
{
    public static class ServiceResponseBasicExtensions
    {
        public static ViewModelResult GetViewModelResultFromServiceResponse(this ServiceResponseBasic serviceResponse, string successMessage)
        {
            // A null response yields a failed result without touching ErrorList.
            if (serviceResponse == null)
                return new ViewModelResult() { IsSuccess = false, Message = "No service response to evaluate." };

            ViewModelResult vmResult = new ViewModelResult() { IsSuccess = false };

            switch (serviceResponse.ServiceStatusCode)
            {
                // NoNetwork and Successful return at once, so they add nothing to ErrorList; every
                // other status falls through to the error-list step below.
                case ServiceResponseStatusCode.NoNetwork:
                    vmResult.Message = "Unable to reach server. Check your network connection";
                    return vmResult;
                case ServiceResponseStatusCode.InternalServerException:
                    vmResult.Message = "An unexpected error occurred on server.";
                    break;
                case ServiceResponseStatusCode.ErrorWithServer:
                    vmResult.Message = "An error occured on the server.";
                    break;
                case ServiceResponseStatusCode.BadRequest:
                    // Prefers the server's failure message, then the exception's message, then
                    // fixed text; when a failure object exists, its Message is used even if that
                    // is null.
                    vmResult.Message = serviceResponse.ResponseMessageFailure != null
                        ? serviceResponse.ResponseMessageFailure.Message
                        : serviceResponse.Error?.Message ?? "The request did not validate.";
                    break;
                case ServiceResponseStatusCode.Successful:
                    vmResult.IsSuccess = true;
                    vmResult.Message = successMessage;
                    return vmResult;
                default:
                    // Any status not listed, such as InternalClientException set by
                    // ExecuteServiceResponseTaskAsync after a caught exception, lands here, and
                    // the message names the enum value, e.g. Unknown Service Status Code
                    // 'InternalClientException'.
                    vmResult.Message = $"Unknown Service Status Code '{serviceResponse.ServiceStatusCode}'.";
                    break;
            }

            // A missing failure object gives exactly one UnknownServerError entry, while a failure
            // object whose ErrorCodes is null gives no entries at all.
            if (serviceResponse.ResponseMessageFailure == null)
            {
                const string unknwonError = "Server failed but no response message was sent. Unknow error.";
                var error = new Tuple<SolteVan.Common.ErrorCodeEnum, string>(SolteVan.Common.ErrorCodeEnum.UnknownServerError, unknwonError);
                vmResult.ErrorList.Add(error);
            }
            else if (serviceResponse.ResponseMessageFailure.ErrorCodes != null)
            {
                // One entry per code, in the order ErrorCodes yields them. Duplicates are added
                // twice, NoError is added with an empty message, and a code not handled in the
                // switch gets "Unknown error code." while keeping its enum value in the tuple.
                foreach (var errorCode in serviceResponse.ResponseMessageFailure.ErrorCodes)
                {
                    string message;
                    switch (errorCode)
                    {
                        case SolteVan.Common.ErrorCodeEnum.NoError:
                            message = "";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UnspecifiedRequestError:
                            message = "Unspecified request error.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UnknownServerError:
                            message = "Unknown server error.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UnknownObject:
                            message = "The resource could not be found.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserUserNameEmpty:
                            message = "Username cannot be empty.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserEmailEmpty:
                            message = "Email address cannot be empty.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserIllegalEmailFormat:
                            message = "Invalid email address format. Check your spelling.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserPasswordEmpty:
                            message = "Password cannot be empty.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserPasswordWrongFormat:
                            message = "Wrong password.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserLoginUsernamePasswordError:
                            message = "Username og password did not authenticate.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserAlreadyExist:
                            message = "User already exists.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserBirthDateIsFutureDate:
                            message = "Birthdate cannot be a future date.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserFirstNameToLong:
                            message = "First name is too long.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserLastNameToLong:
                            message = "Last name is too long.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserWeightValueOutOfRange:
                            message = "Weight is out of range.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.UserHeightValueOutOfRange:
                            message = "Height is out of range.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.SkiPairRfidEmpty:
                            message = "Serial number cannot be empty.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.SkiPairRfidWrongFormat:
                            message = "Serial number has wrong format.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.SkiPairRFidNotFound:
                            message = "Ski RFID is not found.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.SkiPairAlreadyRegisteredToUser:
                            message = "Ski already registered to current user";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.ActivityAlreadyCreated:
                            message = "Activity has already been created.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.ActivitySkiPairNotFound:
                            message = "Skipair for activity is not found.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.ActivitySkiPairMissingUserConnection:
                            message = "Skipair for activity is not connected to the current user.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.SkiPairFactoryNotFound:
                            message = "The factory for the ski pair could not not be found.";
                            break;
                        case SolteVan.Common.ErrorCodeEnum.SkiPairFactoryProductNotFound:
                            message = "The factory product for the ski pair could not not be found.";
                            break;
                        default:
                            message = "Unknown error code.";
                            break;
                    }
                    var error = new Tuple<SolteVan.Common.ErrorCodeEnum, string>(errorCode, message);
                    vmResult.ErrorList.Add(error);
                }
            }

            return vmResult;
        }

        static public async Task<T> ExecuteServiceResponseTaskAsync<T>(this Task<T> source, BaseLoadingViewModel loadingViewModel) where T : ServiceResponseBasic
        {
            // Passes a lambda over loadingViewModel.IsLoading, so that property on
            // loadingViewModel is the flag that gets set.
            return await ExecuteServiceResponseTaskAsync<T>(source, () => loadingViewModel.IsLoading, loadingViewModel);
        }

        static public async Task<T> ExecuteServiceResponseTaskAsync<T>(this Task<T> source, Expression<Func<bool>> executingProperty, object propertyOwner) where T : ServiceResponseBasic
        {
            // The lambda body must be a plain member access to a property, like () =>
            // vm.IsLoading; a field, a method call or a negation throws here, before the flag is
            // touched.
            MemberExpression me = executingProperty.Body as MemberExpression;
            if (me == null)
                throw new Exception("Parameter cannot be converted to property");

            PropertyInfo pi = me.Member as PropertyInfo;
            if (pi == null)
                throw new Exception("Parameter cannot be converted to property");

            // Only the PropertyInfo is taken from the expression, and the value is set on
            // propertyOwner, which must be an instance of the property's declaring type or
            // SetValue throws.
            pi.SetValue(propertyOwner, true);

            try
            {
                // Awaiting rethrows the exception of a faulted or cancelled task, which the catch
                // below handles.
                return await source;
            }
            catch (Exception e)
            {
                // Builds a fresh T through its public parameterless constructor and records the
                // exception on it. If T has no such constructor, the null-conditional gives null,
                // the exception is swallowed, and the method falls through to return default(T),
                // which is null. A constructor that throws lets that new exception escape after
                // finally runs.
                ServiceResponseBasic serviceResponse = typeof(T).GetConstructor(Type.EmptyTypes)?.Invoke(null) as ServiceResponseBasic;
                if (serviceResponse != null)
                {
                    serviceResponse.Error = e;
                    serviceResponse.ServiceStatusCode = ServiceResponseStatusCode.InternalClientException;
                    return (T)serviceResponse;
                }
            }
            finally
            {
                // Runs after success, after a caught failure and when an exception escapes, so the
                // flag is reset in each case.
                pi.SetValue(propertyOwner, false);
            }

            // Reached only when the catch could not build a response.
            return default(T);
        }
    }
}
