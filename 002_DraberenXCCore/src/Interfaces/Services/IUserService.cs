/*
 * Contract for fetching a user by id, reporting either the wrapped response DTO or an exception
 * through callbacks.
 */
using System;
using SolteVan.Common.Models.DTO;

namespace Draberen.XC.Core.Interfaces.Services
{
    public interface IUserService
    {
        void GetUser(int id, Action<ResponseMessageDTO<UserModelDTO>> success, Action<Exception> error);
    }
}
