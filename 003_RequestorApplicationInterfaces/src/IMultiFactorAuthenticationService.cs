/*
 * Declares per-user TOTP settings keyed by user provider key: enable with a key string, disable,
 * test whether enabled, read the secret key string, and count or query users who have it enabled.
 */
using Requestor.Domain.Model.Entities;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IMultiFactorAuthenticationService
    {
        int GetCountOfUsersWithTOTPAuthenticationEnabled();
        IQueryable<User> GetUsersWithTOTPAuthenticationEnabled();
        void EnableTOTPAuthentication(string userProviderKey, string TOTPAuthenticationKey);
        void DisableTOTPAuthentication(string userProviderKey);
        bool HasUserEnabledTOTPAuthentication(string userProviderKey);
        string GetTOTPAuthenticationEncryptedSecretKey(string userProviderKey);
    }
}
