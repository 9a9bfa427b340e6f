/*
 * Registers the Admin area so that URLs of the form Admin/{controller}/{action}/{id} reach
 * controllers in the area's own Controllers namespace.
 */
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin
{
    public class AdminAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Admin";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            // Action defaults to Index and id may be left out; the namespace array keeps
            // same-named controllers elsewhere from matching.
            context.MapRoute(
                "Admin_default",
                "Admin/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new[] { "RequestorWebMVC.Areas.Admin.Controllers" }
            );
        }
    }
}
