// Stand-in for Microsoft.AspNet.Identity.Core (ASP.NET Identity 2): the synchronous forms of
// the UserManager calls.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity
{
    /// <summary>
    /// The library's forms throw ArgumentNullException for a null manager and run the call on a
    /// thread-pool thread; these give a NullReferenceException then and run it on the calling
    /// thread.
    /// </summary>
    public static class UserManagerExtensions
    {
        public static TUser FindById<TUser, TKey>(this UserManager<TUser, TKey> manager, TKey userId)
            where TUser : class, IUser<TKey> where TKey : IEquatable<TKey>
        {
            return RunSync(() => manager.FindByIdAsync(userId));
        }

        public static TUser FindByName<TUser, TKey>(this UserManager<TUser, TKey> manager, string userName)
            where TUser : class, IUser<TKey> where TKey : IEquatable<TKey>
        {
            return RunSync(() => manager.FindByNameAsync(userName));
        }

        public static TUser FindByEmail<TUser, TKey>(this UserManager<TUser, TKey> manager, string email)
            where TUser : class, IUser<TKey> where TKey : IEquatable<TKey>
        {
            return RunSync(() => manager.FindByEmailAsync(email));
        }

        public static TUser Find<TUser, TKey>(this UserManager<TUser, TKey> manager, string userName, string password)
            where TUser : class, IUser<TKey> where TKey : IEquatable<TKey>
        {
            return RunSync(() => manager.FindAsync(userName, password));
        }

        public static IdentityResult Create<TUser, TKey>(this UserManager<TUser, TKey> manager, TUser user)
            where TUser : class, IUser<TKey> where TKey : IEquatable<TKey>
        {
            return RunSync(() => manager.CreateAsync(user));
        }

        public static IdentityResult Delete<TUser, TKey>(this UserManager<TUser, TKey> manager, TUser user)
            where TUser : class, IUser<TKey> where TKey : IEquatable<TKey>
        {
            return RunSync(() => manager.DeleteAsync(user));
        }

        /// <summary>
        /// Starts the task on the calling thread (so that a store sees the request's database
        /// context) with no synchronization context, so that waiting for it cannot deadlock.
        /// </summary>
        private static T RunSync<T>(Func<Task<T>> func)
        {
            var previous = SynchronizationContext.Current;
            try
            {
                SynchronizationContext.SetSynchronizationContext(null);
                return func().GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }
    }
}
