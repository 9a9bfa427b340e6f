/*
 * Supplies an ASP.NET Identity role manager for RequestorRole entities with string keys. The
 * static Create method has the factory signature that OWIN identity setup expects.
 */
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using Requestor.Infrastructure.Repository.EF;


namespace Requestor.Application.Security
{
    public class RequestorRoleManager : RoleManager<RequestorRole, string>
    {
        public RequestorRoleManager(IRoleStore<RequestorRole, string> roleStore) : base(roleStore)
        {
        }

        /// <summary>
        /// Creates RequestorRoleManager from RoleStore
        /// </summary>
        /// <param name="options"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static RequestorRoleManager Create(IdentityFactoryOptions<RequestorRoleManager> options, IOwinContext context)
        {
            // The role store is built over the RequestorDBContext taken from the OWIN context,
            // with RequestorUserRole as the user-role link type.
            return new RequestorRoleManager(new RoleStore<RequestorRole, string, RequestorUserRole>(context.Get<RequestorDBContext>()));
        }
    }
}
