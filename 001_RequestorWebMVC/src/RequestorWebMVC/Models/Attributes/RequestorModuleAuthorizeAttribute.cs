/*
 * Decides whether the signed-in user may enter the module that a request targets. It maps the
 * route's controller name, and then its area, to a module value, and resolves the module service
 * from the IoC container. It redirects to the home page when no user is signed in, and to the
 * module-denied error page when the check fails. Actions marked AllowAnonymous, and uses with
 * Cancel set, skip the check.
 */
using System;
using System.Web.Mvc;
using System.Web.Mvc.Filters;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;


namespace RequestorWebMVC.Models.Attributes
{
    public class RequestorModuleAuthorizeAttribute : FilterAttribute, IAuthorizationFilter
    {

        /// <summary>
        /// Can be set where the attribute is applied, e.g. Cancel = true, to turn the filter off
        /// for that controller or action.
        /// </summary>
        public bool Cancel;

        public void OnAuthorization(AuthorizationContext filterContext)
        {

            if (Cancel) return;

            // Only the action descriptor's attributes are consulted here.
            if (filterContext.ActionDescriptor.IsDefined(typeof(AllowAnonymousAttribute), true))
            {
                return;
            }

            // Requests outside an area have no area data token, so area stays null and the area
            // switch below is skipped.
            var area = filterContext.RouteData.DataTokens["area"] == null
                ? null
                : filterContext.RouteData.DataTokens["area"].ToString();
            var controller = filterContext.RouteData.Values["controller"].ToString();

            var modulesService = IoCWorker.Resolve<IRequestorModuleService>();

            var hasPermission = false;

            RequestorModuleEnum? moduleType = null;

            switch (controller)
            {
                case "Customers":
                    moduleType = RequestorModuleEnum.Customers;
                    break;
                case "Reports":
                    moduleType = RequestorModuleEnum.Reports;
                    break;
                case "KnowledgeBase":
                case "KnowledgeBaseArticle":
                case "KnowledgeBaseCategory":
                case "KnowledgeBaseTag":
                    moduleType = RequestorModuleEnum.KnowledgeBase;
                    break;
                case "Document":
                    moduleType = RequestorModuleEnum.Documents;
                    break;
                case "CalendarScheduler":
                    moduleType = RequestorModuleEnum.CalendarScheduler;
                    break;
                case "Notes":
                    moduleType = RequestorModuleEnum.Notes;
                    break;
                case "Dashboard":
                    moduleType = RequestorModuleEnum.Dashboards;
                    break;
                case "Events":
                    moduleType = RequestorModuleEnum.Events;
                    break;
                case "Tasks":
                    moduleType = RequestorModuleEnum.Tasks;
                    break;
                case "TrackTimeRecords":
                    moduleType = RequestorModuleEnum.TrackTimeRecords;
                    break;
                case "Products":
                    moduleType = RequestorModuleEnum.Products;
                    break;
            }

            // Runs after the controller mapping, so a matching area overrides it: a Customers
            // controller in the Inventory area ends as Inventory.
            if (area != null)
            {
                switch (area)
                {
                    case "Inventory":
                        moduleType = RequestorModuleEnum.Inventory;
                        break;
                    case "Reports":
                        moduleType = RequestorModuleEnum.Reports;
                        break;
                }
            }

            var author = MembershipR.GetUser();

            if (author == null)
            {
                var urlHelper = new UrlHelper(filterContext.RequestContext);
                // The empty area makes the route leave the current area.
                var url = urlHelper.RouteUrl(new { controller = "Home", action = "Index", area = "" });
                filterContext.HttpContext.Response.Redirect(url);
                return;
            }


            // A controller and area matching no case leaves moduleType null, so hasPermission
            // stays false and even administrators are redirected to ModuleDenied.
            if (moduleType != null)
            {
                // Administrators short-circuit the check, so the module service is queried only
                // for other users.
                hasPermission = author.IsAdministrator || modulesService.IsModuleAvailable(moduleType.Value, author.UserProviderKey);
            }

            if (!(hasPermission))
            {
                var urlHelper = new UrlHelper(filterContext.RequestContext);
                var url = urlHelper.RouteUrl(new { controller = "Error", action = "ModuleDenied", area = "" });
                filterContext.HttpContext.Response.Redirect(url);
            }
        }

    }
}
