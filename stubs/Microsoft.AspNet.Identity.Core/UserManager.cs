// Stand-in for Microsoft.AspNet.Identity.Core (ASP.NET Identity 2): the user manager, which
// validates users and passwords and hands storage to the application's user store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity
{
    public class UserManager<TUser, TKey>
        where TUser : class, IUser<TKey>
        where TKey : IEquatable<TKey>
    {
        /// <summary>
        /// Claim type naming the provider that issued the identity.
        /// </summary>
        private const string IdentityProviderClaimType = "http://schemas.microsoft.com/accesscontrolservice/2010/07/claims/identityprovider";

        /// <summary>
        /// Unlike the library's constructor, which also installs a UserValidator, a minimum-length
        /// password validator of 6 and a claims identity factory, this stub sets only the password
        /// hasher, so UserValidator and PasswordValidator stay null until set.
        /// </summary>
        public UserManager(IUserStore<TUser, TKey> store)
        {
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }
            Store = store;
            PasswordHasher = new PasswordHasher();
        }

        protected internal IUserStore<TUser, TKey> Store { get; set; }

        public IPasswordHasher PasswordHasher { get; set; }

        public IIdentityValidator<string> PasswordValidator { get; set; }

        public IIdentityValidator<TUser> UserValidator { get; set; }

        public int MaxFailedAccessAttemptsBeforeLockout { get; set; }

        public bool UserLockoutEnabledByDefault { get; set; }

        public TimeSpan DefaultAccountLockoutTimeSpan { get; set; }

        public IUserTokenProvider<TUser, TKey> UserTokenProvider { get; set; }

        /// <summary>
        /// The users of a store that can be queried.
        /// </summary>
        public virtual IQueryable<TUser> Users
        {
            get
            {
                var queryableStore = Store as IQueryableUserStore<TUser, TKey>;
                if (queryableStore == null)
                {
                    throw new NotSupportedException("Store does not implement IQueryableUserStore<TUser>.");
                }
                return queryableStore.Users;
            }
        }

        /// <summary>
        /// Builds the claims identity of a user: its id, name, the issuing provider and its roles.
        /// </summary>
        public virtual async Task<ClaimsIdentity> CreateIdentityAsync(TUser user, string authenticationType)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            var id = new ClaimsIdentity(authenticationType, ClaimTypes.Name, ClaimTypes.Role);
            id.AddClaim(new Claim(ClaimTypes.NameIdentifier, Convert.ToString(user.Id), ClaimValueTypes.String));
            id.AddClaim(new Claim(ClaimTypes.Name, user.UserName, ClaimValueTypes.String));
            id.AddClaim(new Claim(IdentityProviderClaimType, "ASP.NET Identity", ClaimValueTypes.String));
            // The library's claims factory also adds the security stamp claim and the store's user
            // claims when the store supports them; this stub adds only the roles.
            var roleStore = Store as IUserRoleStore<TUser, TKey>;
            if (roleStore != null)
            {
                var roles = await roleStore.GetRolesAsync(user) ?? new List<string>();
                foreach (var roleName in roles)
                {
                    id.AddClaim(new Claim(ClaimTypes.Role, roleName, ClaimValueTypes.String));
                }
            }
            return id;
        }

        public virtual Task<TUser> FindByIdAsync(TKey userId)
        {
            return Store.FindByIdAsync(userId);
        }

        public virtual Task<TUser> FindByNameAsync(string userName)
        {
            if (userName == null)
            {
                throw new ArgumentNullException("userName");
            }
            return Store.FindByNameAsync(userName);
        }

        public virtual Task<TUser> FindByEmailAsync(string email)
        {
            var emailStore = Store as IUserEmailStore<TUser, TKey>;
            if (emailStore == null)
            {
                throw new NotSupportedException("Store does not implement IUserEmailStore<TUser>.");
            }
            if (email == null)
            {
                throw new ArgumentNullException("email");
            }
            return emailStore.FindByEmailAsync(email);
        }

        /// <summary>
        /// Validates the user and, when it passes, lets the store create it.
        /// </summary>
        public virtual async Task<IdentityResult> CreateAsync(TUser user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            // The library always runs UserValidator and first updates the security stamp when the
            // store keeps one; this stub skips validation when UserValidator is null and never
            // sets a stamp.
            if (UserValidator != null)
            {
                var result = await UserValidator.ValidateAsync(user);
                if (!result.Succeeded)
                {
                    return result;
                }
            }
            var lockoutStore = Store as IUserLockoutStore<TUser, TKey>;
            if (UserLockoutEnabledByDefault && lockoutStore != null)
            {
                await lockoutStore.SetLockoutEnabledAsync(user, true);
            }
            await Store.CreateAsync(user);
            return IdentityResult.Success;
        }

        public virtual async Task<IdentityResult> DeleteAsync(TUser user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            await Store.DeleteAsync(user);
            return IdentityResult.Success;
        }

        /// <summary>
        /// The user with this name whose password matches, else null.
        /// </summary>
        public virtual async Task<TUser> FindAsync(string userName, string password)
        {
            var user = await FindByNameAsync(userName);
            if (user == null)
            {
                return null;
            }
            return await CheckPasswordAsync(user, password) ? user : null;
        }

        /// <summary>
        /// Checks the password against the hash the store keeps; a hash that needs renewing is
        /// stored again in the current form.
        /// </summary>
        public virtual async Task<bool> CheckPasswordAsync(TUser user, string password)
        {
            var passwordStore = Store as IUserPasswordStore<TUser, TKey>;
            if (passwordStore == null)
            {
                throw new NotSupportedException("Store does not implement IUserPasswordStore<TUser>.");
            }
            if (user == null)
            {
                return false;
            }
            var hash = await passwordStore.GetPasswordHashAsync(user);
            if (hash == null)
            {
                return false;
            }
            var result = PasswordHasher.VerifyHashedPassword(hash, password);
            if (result == PasswordVerificationResult.SuccessRehashNeeded)
            {
                await passwordStore.SetPasswordHashAsync(user, PasswordHasher.HashPassword(password));
            }
            return result != PasswordVerificationResult.Failed;
        }
    }

    /// <summary>
    /// The user manager of users keyed by strings.
    /// </summary>
    public class UserManager<TUser> : UserManager<TUser, string> where TUser : class, IUser<string>
    {
        public UserManager(IUserStore<TUser> store) : base(store)
        {
        }
    }
}
