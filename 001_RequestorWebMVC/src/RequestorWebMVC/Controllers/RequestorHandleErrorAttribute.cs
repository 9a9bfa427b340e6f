using System.Web.Mvc;
using Requestor.Application.Core.Log;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Global MVC error filter (registered in Global.asax): writes every unhandled controller
    /// exception to the error log, then lets HandleErrorAttribute show the Error view.
    /// </summary>
    public class RequestorHandleErrorAttribute : HandleErrorAttribute
    {
        public override void OnException(ExceptionContext filterContext)
        {
            if (filterContext.Exception != null && !filterContext.ExceptionHandled)
            {
                Logs.AddErrorLog(filterContext.Exception);
            }

            base.OnException(filterContext);
        }
    }
}
