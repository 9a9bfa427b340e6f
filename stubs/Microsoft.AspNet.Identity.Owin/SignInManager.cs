// Stand-in for Microsoft.AspNet.Identity.Owin: the sign-in manager, joining a user manager to the
// request's OWIN authentication (by which users are signed in by cookie).
using System;
using Microsoft.Owin.Security;

namespace Microsoft.AspNet.Identity.Owin
{
    public class SignInManager<TUser, TKey>
        where TUser : class, IUser<TKey>
        where TKey : IEquatable<TKey>
    {
        public SignInManager(UserManager<TUser, TKey> userManager, IAuthenticationManager authenticationManager)
        {
            if (userManager == null)
            {
                throw new ArgumentNullException("userManager");
            }
            if (authenticationManager == null)
            {
                throw new ArgumentNullException("authenticationManager");
            }
            UserManager = userManager;
            AuthenticationManager = authenticationManager;
        }

        public UserManager<TUser, TKey> UserManager { get; set; }

        public IAuthenticationManager AuthenticationManager { get; set; }
    }
}
