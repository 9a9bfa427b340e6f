/*
 * Registers the ExternalAccounts area so that ExternalAccounts/{controller}/{action}/{id} reaches
 * that area's controllers, with Index as the default action and id optional.
 */
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.ExternalAccounts
{
    public class ExternalAccountsAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "ExternalAccounts";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            // The namespace array limits controller lookup to the ExternalAccounts controllers.
            context.MapRoute(
                "ExternalAccounts_default",
                "ExternalAccounts/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new[] { "RequestorWebMVC.Areas.ExternalAccounts.Controllers" }
            );
        }
    }
}
