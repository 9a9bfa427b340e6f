using System.Net;
using System.Web.Mvc;

namespace RequestorWebMVC.Models.Attributes
{
    /// <summary>
    /// Role check of AuthorizeAttribute; a signed-in user without the role gets 403 Forbidden
    /// instead of being sent back to the logon page.
    /// </summary>
    public class ExtendedAuthorizeAttribute : AuthorizeAttribute
    {
        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            if (filterContext.HttpContext.Request.IsAuthenticated)
                filterContext.Result = new HttpStatusCodeResult(HttpStatusCode.Forbidden);
            else
                base.HandleUnauthorizedRequest(filterContext);
        }
    }
}
