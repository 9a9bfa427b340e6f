// Stand-in for Microsoft.AspNet.Identity.Owin: the maker of a user manager's tokens, which
// protects them with a data protector and lets them last a given time.
using System;
using Microsoft.Owin.Security.DataProtection;

namespace Microsoft.AspNet.Identity.Owin
{
    public class DataProtectorTokenProvider<TUser, TKey> : IUserTokenProvider<TUser, TKey>
        where TUser : class, IUser<TKey>
        where TKey : IEquatable<TKey>
    {
        public DataProtectorTokenProvider(IDataProtector protector)
        {
            if (protector == null)
            {
                throw new ArgumentNullException("protector");
            }
            Protector = protector;
            TokenLifespan = TimeSpan.FromDays(1);
        }

        public IDataProtector Protector { get; private set; }

        public TimeSpan TokenLifespan { get; set; }
    }

    /// <summary>
    /// The token provider of users keyed by strings.
    /// </summary>
    public class DataProtectorTokenProvider<TUser> : DataProtectorTokenProvider<TUser, string> where TUser : class, IUser<string>
    {
        public DataProtectorTokenProvider(IDataProtector protector) : base(protector)
        {
        }
    }
}
