using Requestor.Application.Core.Users;
using RequestorWebMVC.Controllers.API.BasicAuthentication;

namespace RequestorWebMVC.Controllers.API
{
    /// <summary>
    /// Base of the API controllers: the Requestor user behind the request's principal.
    /// </summary>
    public abstract class BaseApiController : System.Web.Http.ApiController
    {
        protected MembershipUserR GetUser()
        {
            return RequestContextApiUser.GetUser(RequestContext);
        }
    }
}
