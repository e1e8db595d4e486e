/*
 * Result wrappers returned by the service classes: a status code, an optional exception and server
 * error codes, plus a generic subclass that adds the typed payload. A response counts as
 * successful only when the status is Successful and no Error is set.
 */
using SolteVan.Common;
using SolteVan.Common.Models.DTO;
using System;
using System.Collections.Generic;

namespace Draberen.XC.Core.Services
{
    public class ServiceResponseBasic
    {
        private ResponseMessageDTO<string> _responseMessageFailure;

        /// <summary>
        /// A new response starts as Successful with empty lists, so it reads as successful until a
        /// caller sets a failure status or an Error.
        /// </summary>
        public ServiceResponseBasic()
        {
            ServiceStatusCode = ServiceResponseStatusCode.Successful;

            ErrorCodeMessages = new List<string>();
            ErrorCodes = new List<ErrorCodeEnum>();
        }

        public ServiceResponseStatusCode ServiceStatusCode { get; set; }
        public Exception Error { get; set; }

        public IList<ErrorCodeEnum> ErrorCodes { get; set; }
        public IList<string> ErrorCodeMessages { get; set; }

        public ResponseMessageDTO<string> ResponseMessageFailure
        {
            get { return _responseMessageFailure; }
            // Copies the envelope's error codes into a new list; a null value, or a null code
            // list, leaves the existing ErrorCodes untouched.
            set
            {
                _responseMessageFailure = value;
                if (_responseMessageFailure != null)
                {
                    ErrorCodes = _responseMessageFailure.ErrorCodes == null
                        ? ErrorCodes
                        : new List<ErrorCodeEnum>(_responseMessageFailure.ErrorCodes);
                }
            }
        }

        public virtual bool IsSuccessful
        {
            get { return ServiceStatusCode == ServiceResponseStatusCode.Successful && Error == null; }
        }
    }

    public class ServiceResponseResult<TResult> : ServiceResponseBasic
    {
        public TResult Result { get; set; }

        /// <summary>
        /// Adds a null check on Result to IsSuccessful, because a successful envelope may carry no
        /// data.
        /// </summary>
        public virtual bool IsNotNullAndSuccesful()
        {
            return (Result != null && IsSuccessful);
        }
    }

    public class ServiceResponseResults<TResult> : ServiceResponseResult<IEnumerable<TResult>>
    {
    }
}
