// Stand-in for Microsoft.AspNet.Identity.Core (ASP.NET Identity 2): the role manager and the
// role store it works through.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity
{
    public interface IRoleStore<TRole, in TKey> where TRole : IRole<TKey>
    {
        Task<TRole> FindByNameAsync(string roleName);
    }

    public class RoleManager<TRole, TKey>
        where TRole : class, IRole<TKey>
        where TKey : IEquatable<TKey>
    {
        public RoleManager(IRoleStore<TRole, TKey> store)
        {
            if (store == null)
            {
                throw new ArgumentNullException("store");
            }
            Store = store;
        }

        protected IRoleStore<TRole, TKey> Store { get; private set; }

        public virtual Task<TRole> FindByNameAsync(string roleName)
        {
            if (roleName == null)
            {
                throw new ArgumentNullException("roleName");
            }
            return Store.FindByNameAsync(roleName);
        }
    }

    /// <summary>
    /// The synchronous forms of the RoleManager calls.
    /// </summary>
    public static class RoleManagerExtensions
    {
        /// <summary>
        /// The library checks the manager for null and runs the call on a thread-pool thread; this
        /// stub runs it on the caller's thread, without a synchronization context.
        /// </summary>
        public static TRole FindByName<TRole, TKey>(this RoleManager<TRole, TKey> roleManager, string roleName)
            where TRole : class, IRole<TKey> where TKey : IEquatable<TKey>
        {
            var previous = SynchronizationContext.Current;
            try
            {
                SynchronizationContext.SetSynchronizationContext(null);
                return roleManager.FindByNameAsync(roleName).GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }
    }
}
