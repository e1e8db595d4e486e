using System.Threading.Tasks;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.Services;
using SolteVan.Common.Models.DTO;

namespace Draberen.XC.Core.Stores
{
    /// <summary>
    /// Holds the logged-in user in memory only. The user keeps the password it logged in with,
    /// since every later service call authenticates with it.
    /// </summary>
    public class UserStore : BaseStore
    {
        private UserModelDTO _currentUser;

        /// <summary>
        /// Hides BaseStore.CurrentUser, which itself reads this property. Every change is published
        /// as a CurrentUserChangedMessage with this store as sender.
        /// </summary>
        public new UserModelDTO CurrentUser
        {
            get { return _currentUser; }
            private set
            {
                _currentUser = value;
                RaisePropertyChanged(() => CurrentUser);
                RaisePropertyChanged(() => IsLoggedIn);
                FireMessage(new CurrentUserChangedMessage(this));
            }
        }

        public bool IsLoggedIn
        {
            get { return _currentUser != null; }
        }

        /// <summary>
        /// Unknown credentials leave the current user as it is; UserService has already alerted.
        /// </summary>
        public async Task<bool> Login(string email, string password)
        {
            var user = await UserService.GetUser(this, email, password);
            if (user == null)
            {
                return false;
            }

            user.Password = password;
            CurrentUser = user;
            return true;
        }

        /// <summary>
        /// A created user becomes the current user, with the password it was registered with.
        /// </summary>
        public async Task<ServiceResponseResult<UserModelDTO>> AddUserAsync(UserModelDTO user)
        {
            var result = await UserService.AddUserAsync(this, user);
            if (result.IsNotNullAndSuccesful())
            {
                result.Result.Password = user.Password;
                CurrentUser = result.Result;
            }

            return result;
        }

        /// <summary>
        /// The edit form's user has no Id, so the current user's Id is set on it before sending. An
        /// empty password on the form keeps the current one.
        /// </summary>
        public async Task<ServiceResponseResult<UserModelDTO>> UpdateCurrentUserAsync(UserModelDTO updatedUser)
        {
            updatedUser.Id = CurrentUser.Id;
            var result = await UserService.UpdateUserAsync(this, CurrentUser, updatedUser);
            if (result.IsNotNullAndSuccesful())
            {
                result.Result.Password = string.IsNullOrEmpty(updatedUser.Password) ? CurrentUser.Password : updatedUser.Password;
                CurrentUser = result.Result;
            }

            return result;
        }
    }
}
