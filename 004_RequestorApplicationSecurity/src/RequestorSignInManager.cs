/*
 * Builds an ASP.NET Identity sign-in manager for User entities with string keys, wiring the
 * request's SQLUserManager and OWIN authentication manager into the base sign-in logic.
 */
using Requestor.Domain.Model.Entities;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using Microsoft.Owin.Security;

namespace Requestor.Application.Security
{
    public class RequestorSignInManager : SignInManager<User, string>
    {
        public RequestorSignInManager(SQLUserManager userManager, IAuthenticationManager authenticationManager)
            : base(userManager, authenticationManager)
        {

        }

        public static RequestorSignInManager Create(IdentityFactoryOptions<RequestorSignInManager> options, IOwinContext context)
        {
            // The SQLUserManager must already be stored in this OWIN context before this runs.
            return new RequestorSignInManager(context.GetUserManager<SQLUserManager>(), context.Authentication);
        }
    }
}
