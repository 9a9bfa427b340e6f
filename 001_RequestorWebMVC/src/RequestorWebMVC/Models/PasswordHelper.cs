using System;
using System.Linq;
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Checks passwords of database accounts against the password policy (PasswordPolicyConfig).
    /// </summary>
    public static class PasswordHelper
    {
        private static PasswordPolicyConfig Policy
        {
            get
            {
                if (PasswordPolicyConfig.loadedConfig == null)
                    PasswordPolicyConfig.Load();
                return PasswordPolicyConfig.loadedConfig;
            }
        }

        /// <summary>
        /// careAboutChangeAfterFails: the password must meet the rules (length, characters, no user name or e-mail);
        /// careAboutChangeAfterLoggin: a new password must differ from the user's last passwords.
        /// The user may be null (new account): then only the rules are checked.
        /// </summary>
        public static bool CheckPasswordPolicy(string password, MembershipUserR user, out string error, bool careAboutChangeAfterLoggin, bool careAboutChangeAfterFails)
        {
            error = null;
            password = password ?? string.Empty;
            UserManager<Requestor.Domain.Model.Entities.User> userManager = UserManagers.GetUserManager(UserAccountStorageEnum.SQL);

            if (careAboutChangeAfterFails)
            {
                IdentityResult result = userManager.PasswordValidator.ValidateAsync(password).Result;
                if (!result.Succeeded)
                {
                    error = string.Join(" ", result.Errors);
                    return false;
                }

                if (user != null && Policy.GetPasswordCantContainUserNameOrEmail()
                    && ((!string.IsNullOrEmpty(user.UserName) && password.IndexOf(user.UserName, StringComparison.OrdinalIgnoreCase) >= 0)
                        || (!string.IsNullOrEmpty(user.Email) && password.IndexOf(user.Email, StringComparison.OrdinalIgnoreCase) >= 0)))
                {
                    error = "Passwords must not contain the user name or the e-mail address.";
                    return false;
                }
            }

            if (careAboutChangeAfterLoggin && user != null)
            {
                // The same password is never allowed twice in a row; the policy may ask for more.
                int count = Math.Max(1, Policy.GetHistoryDifference());
                var lastChanges = IoCWorker.Resolve<IPasswordChangeLogService>().GetLastPasswordChanges(user.UserProviderKey, count);
                if (lastChanges.Any(x => !string.IsNullOrEmpty(x.PasswordHash) && userManager.PasswordHasher.VerifyHashedPassword(x.PasswordHash, password) != PasswordVerificationResult.Failed))
                {
                    error = string.Format("The new password must differ from the last {0} password(s).", count);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The rules CheckPasswordPolicy and CheckPasswordExpiration apply, one sentence each, to show beside a
        /// password box.
        /// </summary>
        public static System.Collections.Generic.List<string> GetPasswordPolicyRules()
        {
            var rules = new System.Collections.Generic.List<string>();
            rules.Add(string.Format("The password must have at least {0} characters.", Policy.GetMinLength()));
            if (Policy.GetPasswordMustContainSmallAndBigCharacters())
                rules.Add("The password must contain both small and capital letters.");
            if (Policy.GetPasswordMustContainCharactesAndNumbers())
                rules.Add("The password must contain both letters and digits.");
            if (Policy.GetPasswordMustContainSpecialCharacter())
                rules.Add("The password must contain a special character.");
            if (Policy.GetPasswordCantContainUserNameOrEmail())
                rules.Add("Passwords must not contain the user name or the e-mail address.");
            rules.Add(string.Format("The new password must differ from the last {0} password(s).", Math.Max(1, Policy.GetHistoryDifference())));
            if (Policy.GetExpiration() != 0)
                rules.Add(string.Format("The password expires after {0} days.", Policy.GetExpiration()));
            return rules;
        }

        /// <summary>
        /// False when the policy sets an expiration and the user's password is older than it.
        /// </summary>
        public static bool CheckPasswordExpiration(MembershipUserR user)
        {
            int days = Policy.GetExpiration();
            return days == 0 || !user.LastPasswordChangedDateUtc.HasValue || user.LastPasswordChangedDateUtc.Value.AddDays(days) > DateTime.UtcNow;
        }
    }
}
