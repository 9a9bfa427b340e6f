/*
 * Registers the Reports area and its default route, so URLs under Reports/ reach this area's
 * controllers.
 */
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Reports
{
    public class ReportsAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Reports";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            // There is no controller default, so a URL must name one. Reports/X/Export/5 reaches
            // action Export with id 5, and Reports/X alone reaches Index.
            context.MapRoute(
                "Reports_default",
                "Reports/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
