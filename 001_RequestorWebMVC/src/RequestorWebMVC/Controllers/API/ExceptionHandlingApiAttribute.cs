using System.Net;
using System.Net.Http;
using System.Web.Http.Filters;
using Requestor.Application.Core.Log;
using RequestorApiDataStructures.Results;

namespace RequestorWebMVC.Controllers.API
{
    /// <summary>
    /// Global Web API error filter (registered in Global.asax): logs the exception of an API call
    /// with the caller's address and answers with a failed ApiResultEmpty carrying its message.
    /// </summary>
    public class ExceptionHandlingApiAttribute : ExceptionFilterAttribute
    {
        public override void OnException(HttpActionExecutedContext actionExecutedContext)
        {
            var exception = actionExecutedContext.Exception;
            var request = actionExecutedContext.Request;
            string ipaddress = null;
            if (request.Properties.ContainsKey("MS_HttpContext"))
            {
                var context = request.Properties["MS_HttpContext"] as System.Web.HttpContextWrapper;
                if (context != null)
                {
                    ipaddress = context.Request.UserHostAddress;
                }
            }
            Logs.AddApiLog(ipaddress, exception);

            actionExecutedContext.Response = request.CreateResponse(HttpStatusCode.InternalServerError,
                new ApiResultEmpty { Success = false, Message = exception.Message });
        }
    }
}
