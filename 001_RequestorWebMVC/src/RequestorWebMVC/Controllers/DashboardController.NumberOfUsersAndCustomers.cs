/*
 * Fills a dashboard item's view model for two widgets, one by product and one by category: each
 * method reads the item's stored settings, puts them on the model, and loads rows from the product
 * service for the chosen selection.
 */
namespace RequestorWebMVC.Controllers
{
    using Requestor.Domain.Model.Entities;
    using RequestorWebMVC.Models;
    using System.Web.Mvc;

    public partial class DashboardController : Controller
    {
        /// <summary>
        /// Returns nothing; its results reach the caller only through the settings and rows it sets
        /// on model.
        /// </summary>
        private void NumberOfUsersAndCustomersInProduct(DashboardItem dashboardItem, ref DashboardItemModel model)
        {
            var settings = DeserializeNumberOfUsersAndCustomersInProductSettings(dashboardItem.Settings);

            model.Settings = settings;
            model.NumberOfUsersAndCustomersInProductRows = _productService.NumberOfUsersAndCustomersInProduct(settings.SelectedProducts);
        }

        private void NumberOfUsersAndCustomersInCategory(DashboardItem dashboardItem, ref DashboardItemModel model)
        {
            var settings = DeserializeNumberOfUsersAndCustomersInCategorySettings(dashboardItem.Settings);

            model.Settings = settings;
            // Same steps as the product widget, but the rows are filtered by the selected
            // categories.
            model.NumberOfUsersAndCustomersInCategoryRows = _productService.NumberOfUsersAndCustomersInCategory(settings.SelectedCategories);
        }
    }
}
