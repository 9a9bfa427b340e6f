/*
 * Registers the Inventory area: the URL Inventory/ConfigurationItem maps to that area's
 * ConfigurationItemController.Index with no id.
 */
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Inventory
{
    public class InventoryAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Inventory";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            // Controller lookup is limited to the Inventory controllers namespace.
            context.MapRoute(
                "Inventory_default",
                "Inventory/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new[] { "RequestorWebMVC.Areas.Inventory.Controllers" }
            );
        }
    }
}
