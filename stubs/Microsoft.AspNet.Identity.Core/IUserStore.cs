// Stand-in for Microsoft.AspNet.Identity.Core (ASP.NET Identity 2): the store interfaces a
// UserManager works through (the application's stores implement them).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity
{
    public interface IUserStore<TUser, in TKey> : IDisposable where TUser : class, IUser<TKey>
    {
        Task CreateAsync(TUser user);
        Task UpdateAsync(TUser user);
        Task DeleteAsync(TUser user);
        Task<TUser> FindByIdAsync(TKey userId);
        Task<TUser> FindByNameAsync(string userName);
    }

    public interface IUserStore<TUser> : IUserStore<TUser, string> where TUser : class, IUser<string>
    {
    }

    public interface IUserPasswordStore<TUser, in TKey> : IUserStore<TUser, TKey> where TUser : class, IUser<TKey>
    {
        Task SetPasswordHashAsync(TUser user, string passwordHash);
        Task<string> GetPasswordHashAsync(TUser user);
        Task<bool> HasPasswordAsync(TUser user);
    }

    public interface IUserPasswordStore<TUser> : IUserPasswordStore<TUser, string>, IUserStore<TUser> where TUser : class, IUser<string>
    {
    }

    public interface IUserRoleStore<TUser, in TKey> : IUserStore<TUser, TKey> where TUser : class, IUser<TKey>
    {
        Task AddToRoleAsync(TUser user, string roleName);
        Task RemoveFromRoleAsync(TUser user, string roleName);
        Task<IList<string>> GetRolesAsync(TUser user);
        Task<bool> IsInRoleAsync(TUser user, string roleName);
    }

    public interface IUserRoleStore<TUser> : IUserRoleStore<TUser, string>, IUserStore<TUser> where TUser : class, IUser<string>
    {
    }

    public interface IQueryableUserStore<TUser, in TKey> : IUserStore<TUser, TKey> where TUser : class, IUser<TKey>
    {
        IQueryable<TUser> Users { get; }
    }

    public interface IQueryableUserStore<TUser> : IQueryableUserStore<TUser, string>, IUserStore<TUser> where TUser : class, IUser<string>
    {
    }

    public interface IUserLockoutStore<TUser, in TKey> : IUserStore<TUser, TKey> where TUser : class, IUser<TKey>
    {
        Task<DateTimeOffset> GetLockoutEndDateAsync(TUser user);
        Task SetLockoutEndDateAsync(TUser user, DateTimeOffset lockoutEnd);
        Task<int> IncrementAccessFailedCountAsync(TUser user);
        Task ResetAccessFailedCountAsync(TUser user);
        Task<int> GetAccessFailedCountAsync(TUser user);
        Task<bool> GetLockoutEnabledAsync(TUser user);
        Task SetLockoutEnabledAsync(TUser user, bool enabled);
    }

    public interface IUserEmailStore<TUser, in TKey> : IUserStore<TUser, TKey> where TUser : class, IUser<TKey>
    {
        Task SetEmailAsync(TUser user, string email);
        Task<string> GetEmailAsync(TUser user);
        Task<bool> GetEmailConfirmedAsync(TUser user);
        Task SetEmailConfirmedAsync(TUser user, bool confirmed);
        Task<TUser> FindByEmailAsync(string email);
    }

    public interface IUserEmailStore<TUser> : IUserEmailStore<TUser, string>, IUserStore<TUser> where TUser : class, IUser<string>
    {
    }
}
