/*
 * Web API action filter that adds no behaviour: its OnActionExecuting override is empty, so
 * decorated actions run unchanged. Credentials are read earlier, in the basic-auth message handler
 * that sets the request principal.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Web.Http.Results;
using System.Security.Principal;
using System.Data.Entity;
using System.Security.Claims;
using System.Net.Mail;
using RequestorWebMVC.Models;
using Requestor.Application.Core;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Config;


namespace RequestorWebMVC.Controllers.API.BasicAuthentication
{
    public class BasicAuthenticationAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
        }
    }
}
