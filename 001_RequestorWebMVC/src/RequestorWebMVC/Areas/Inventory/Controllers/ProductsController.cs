/*
 * Serves the operator and administrator screens for inventory products. A jqGrid listing is loaded
 * in two requests: Index renders the page and points the grid at ProductsData, which returns the
 * rows as JSON. New and Edit build form models through FillProductModel, then turn posted models
 * into InventoryProduct entities with their vendor relationships. Relationships,
 * DeleteRelationship and AddOrUpdate let the page change single product and vendor pairings one at
 * a time, without posting the whole product.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Areas.Inventory.Models;
using RequestorWebMVC.Models.Attributes;
using Trirand.Web.Mvc;

namespace RequestorWebMVC.Areas.Inventory.Controllers
{
    /// <summary>
    /// Only users in the Operator or Administrator role reach any action of this controller.
    /// </summary>
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class ProductsController : Controller
    {
        /// <summary>
        /// Every read and write below goes through this service, which the constructor receives.
        /// </summary>
        private readonly IInventoryService _inventoryService;

        public ProductsController(IInventoryService inventoryService)
        {
            _inventoryService = inventoryService;

        }

        public ActionResult Index()
        {
            ProductsModel model = new ProductsModel();

            // Here the category name, not its Id, is the option value, unlike FillProductModel,
            // which uses Ids.
            model.Categories = _inventoryService.GetInventoryCategories().Select(sl => new SelectListItem()
            {
                        Text = sl.Name,
                        Value = sl.Name

                    }).ToList();

            // The grid must exist before its ID and DataUrl are set; DataUrl makes the grid fetch
            // its rows from ProductsData.
            model.CreateGrid();
            model.ProductsGrid.ID = "ProductsGrid";
            model.ProductsGrid.DataUrl = Url.Action("ProductsData");
            return View(model);
        }

        public JsonResult ProductsData()
        {
            ProductsModel model = new ProductsModel();

            // ProductsData rebuilds the same grid definition so DataBind shapes the JSON to the
            // columns the page expects.
            model.CreateGrid();

            model.Categories = _inventoryService.GetInventoryCategories().Select(sl => new SelectListItem()
            {
                Text = sl.Name,
                Value = sl.Name

            }).ToList();

            // The products are turned into a list before projection, so Url.Action and HtmlEncode
            // run in memory for each row, and DataBind receives an in-memory queryable. Name
            // becomes an HTML link to Edit, so the product name and producer are HTML-encoded
            // before insertion.
            var data = _inventoryService.GetProducts().ToList().AsQueryable().Select(c => new
            {
                Id = c.Id,
                Name = "<a href=\"" + Url.Action("Edit", new {id = c.Id}) + "\" >" + System.Web.HttpUtility.HtmlEncode(c.Name) + "</a>",
                Category = c.Category.Name,
                Producer = System.Web.HttpUtility.HtmlEncode(c.Producer),
                Actions = ""
            });

            return model.ProductsGrid.DataBind(data);
        }

        public ActionResult New()
        {
            var model = new ProductModel();
            FillProductModel(ref model);
            return View(model);
        }

        /// <summary>
        /// Fills the category and vendor dropdowns, using each Id as the option value so posted
        /// selections bind to integer keys. Every action that renders the product form calls this,
        /// including re-rendering after failed validation.
        /// </summary>
        private void FillProductModel(ref ProductModel model)
        {
            model.Categories = _inventoryService.GetInventoryCategories().Select(sl => new SelectListItem()
            {
                Text = sl.Name,
                Value = sl.Id.ToString()
            }).ToList();

            model.Vendors = _inventoryService.GetVendors().Select(sl => new SelectListItem()
                {
                    Text = sl.Name,
                    Value = sl.Id.ToString()

                }).ToList();
        }

        [HttpPost]
        public ActionResult New(ProductModel model)
        {
            if (ModelState.IsValid)
            {
                var item = new Requestor.Domain.Model.Entities.InventoryProduct()
                {
                    CategoryId = model.SelectedCategory,
                    Description = model.Description,
                    Name = model.Name,
                    Producer = model.Producer
                };

                // The Vendors list is created only when the first submitted vendor is added, so a
                // product posted with no vendors leaves Vendors as the entity constructs it.
                if (model.SelectedVendors != null)
                {
                    foreach (SelectedVendors vendor in model.SelectedVendors)
                    {
                        if (item.Vendors == null)
                        {
                            item.Vendors = new List<Requestor.Domain.Model.Entities.InventoryProductAndVendorRelationship>();
                        }

                        item.Vendors.Add(new Requestor.Domain.Model.Entities.InventoryProductAndVendorRelationship()
                        {
                            Description = vendor.Description,
                            Month = vendor.Month,
                            Year = vendor.Year,
                            Price = vendor.Price,
                            VendorId = vendor.VendorId
                        });
                    }
                }

                _inventoryService.AddProduct(item);

                return RedirectToAction("Index");
            }

            // When validation fails, the form is shown again with the posted values, and the
            // dropdowns are refilled because they are not posted back.
            FillProductModel(ref model);
            return View(model);

        }

        public ActionResult Edit(int id)
        {
            var entity = _inventoryService.GetProduct(id);

            var model = new ProductModel();
            FillProductModel(ref model);
            model.SelectedCategory = entity.CategoryId;
            model.Producer = entity.Producer;
            model.Name = entity.Name;
            model.Id = entity.Id;
            model.Description = entity.Description;
            model.Relationships = entity.Vendors.ToList();

            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(ProductModel model)
        {
            // The stored entity is loaded before validation so that an invalid post can still show
            // the product's current relationships.
            var entity = _inventoryService.GetProduct(model.Id);

            if (ModelState.IsValid)
            {
                entity.CategoryId = model.SelectedCategory;
                entity.Description = model.Description;
                entity.Name = model.Name;
                entity.Producer = model.Producer;

                if (entity.Vendors == null)
                {
                    entity.Vendors = new List<Requestor.Domain.Model.Entities.InventoryProductAndVendorRelationship>();
                }
                // Existing relationships are cleared and rebuilt from the posted list, so the
                // form's vendor list fully replaces the stored one; an empty or missing list
                // removes every relationship.
                entity.Vendors.Clear();

                if (model.SelectedVendors != null)
                {
                    foreach (var vendor in model.SelectedVendors)
                    {
                      
                        entity.Vendors.Add(new Requestor.Domain.Model.Entities.InventoryProductAndVendorRelationship()
                        {
                            Description = vendor.Description,
                            Month = vendor.Month,
                            Year = vendor.Year,
                            Price = vendor.Price,
                            VendorId = vendor.VendorId
                        });
                    }
                }

                _inventoryService.UpdateProduct(entity);

                return RedirectToAction("Index");
            }

            // On failure, Relationships shows the stored pairings, not the posted ones.
            model.Relationships = entity.Vendors.ToList();
            FillProductModel(ref model);
            return View(model);
        }

        public ActionResult Delete(int id)
        {
            _inventoryService.DeleteProduct(id);
            return RedirectToAction("Index");
        }

        public ActionResult Detail(int id)
        {
            var entity = _inventoryService.GetProduct(id);

            var model = new ProductModel();
            // Detail fills the same model as Edit, and also sets the category name for read-only
            // display.
            FillProductModel(ref model);
            model.SelectedCategory = entity.CategoryId;
            model.Producer = entity.Producer;
            model.CategoryName = entity.Category.Name;
            model.Name = entity.Name;
            model.Id = entity.Id;
            model.Description = entity.Description;
            model.Relationships = entity.Vendors.ToList();
            return View(model);
        }

        /// <summary>
        /// Returns only the relationship table as a partial view, so the page can refresh it after
        /// DeleteRelationship or AddOrUpdate.
        /// </summary>
        public PartialViewResult Relationships(int id)
        {
            var entity = _inventoryService.GetProduct(id);

            var model = new ProductModel();
            model.Relationships = entity.Vendors.ToList();

            return PartialView("_Relationships", model);
        }

        [HttpPost]
        public JsonResult DeleteRelationship(int idProduct, int idVendor)
        {
            _inventoryService.DeleteProductAndVendorRelationship(idProduct, idVendor);

            return Json("Ok");
        }

        /// <summary>
        /// Keeps one relationship per product and vendor pair. The lookup uses the new vendor id.
        /// If oldVendor differs from it, the old pairing is deleted first. For example, moving
        /// product 5 from vendor 2 to vendor 3 deletes (5,2); with no existing (5,3), a new row is
        /// inserted. Otherwise the matching row is updated in place.
        /// </summary>
        public JsonResult AddOrUpdate(int idProduct, int idVendor, double price, int? year, int? month, string description, int? oldVendor)
        {
            var entity = _inventoryService.GetProductAndVendorRelationship(idProduct, idVendor);

            // If oldVendor is missing or equals idVendor, nothing is deleted and the call acts as
            // a plain insert or update.
            if (oldVendor.HasValue && oldVendor.Value != idVendor)
            {
                _inventoryService.DeleteProductAndVendorRelationship(idProduct, oldVendor.Value);
            }

            if (entity == null)
            {
                _inventoryService.InsertProductAndVendorRelationship(
                    new Requestor.Domain.Model.Entities.InventoryProductAndVendorRelationship()
                    {
                        VendorId = idVendor,
                        ProductId = idProduct,
                        Price = price,
                        Year = year,
                        Month = month,
                        Description = description
                    });
            }
            else
            {
                // Product and vendor ids stay as they are on update; only the price, period and
                // description change.
                entity.Description = description;
                entity.Month = month;
                entity.Year = year;
                entity.Price = price;

                _inventoryService.UpdateProductAndVendorRelationship(entity);
            }

            return Json("Ok");
        }
    }
}
