using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using RequestorWebMVC.Controllers.API.BasicAuthentication;

namespace RequestorWebMVC.Controllers.API
{
    /// <summary>
    /// Base of the API controllers: the Requestor user behind the request's principal.
    /// </summary>
    public abstract class BaseApiController : System.Web.Http.ApiController
    {
        protected readonly IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();

        protected MembershipUserR GetUser()
        {
            return RequestContextApiUser.GetUser(RequestContext);
        }

        /// <summary>
        /// The caller's address, as the hosting ASP.NET request sees it; null outside of it.
        /// </summary>
        protected string GetClientIp()
        {
            var context = Request.Properties.ContainsKey("MS_HttpContext") ? Request.Properties["MS_HttpContext"] as System.Web.HttpContextWrapper : null;
            return context?.Request.UserHostAddress;
        }
    }
}
