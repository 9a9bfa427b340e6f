using System.Web.Http.Controllers;
using RequestorWebMVC.Controllers.API.BasicAuthentication;

namespace RequestorWebMVC.Models.Attributes
{
    /// <summary>
    /// Web API authorization: the request's principal must be authenticated and belong to a
    /// Requestor user, as the API controllers read GetUser() without a null check.
    /// </summary>
    public class ExtendedApiAuthorizeAttribute : System.Web.Http.AuthorizeAttribute
    {
        protected override bool IsAuthorized(HttpActionContext actionContext)
        {
            return base.IsAuthorized(actionContext) && RequestContextApiUser.GetUser(actionContext.RequestContext) != null;
        }
    }
}
