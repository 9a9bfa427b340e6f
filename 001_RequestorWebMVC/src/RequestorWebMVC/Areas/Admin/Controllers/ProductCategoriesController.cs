/*
 * Backs the administration's product category pages. The grid endpoint projects categories to list
 * rows, applies the grid's search filters, sorts, counts and pages them. The New and Edit forms
 * show the posted model again when validation fails. Otherwise they pass the fields to
 * IProductService and redirect to the list.
 */
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The product categories of the administration, for 010's Index of the area
    /// (Areas/Admin/Views/ProductCategories/Index: its list, New, Edit and Delete) and the category
    /// models (NewProductCategoryModel, EditProductCategoryModel, ProductCategoryListRow) over
    /// IProductService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class ProductCategoriesController : Controller
    {
        private readonly IProductService _productService;

        public ProductCategoriesController(IProductService productService)
        {
            _productService = productService;
        }

        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public JsonResult ProductCategoriesListData(JqGridViewModel model)
        {
            // Rows are projected before filtering and sorting, so the grid's filter and sort
            // fields name ProductCategoryListRow properties, including the Products count.
            var query = _productService.ProductCategoriesQueryable().Select(sl => new ProductCategoryListRow
            {
                Id = sl.Id,
                Name = sl.Name,
                Color = sl.Color,
                Products = sl.Products.Count
            });

            if (model._search)
            {
                // The filters string sent by the grid is turned into a where condition over the
                // row type.
                query = query.Where(new JqGridFiltersHelper(model.filters).GetWhereCondition<ProductCategoryListRow>());
            }

            var count = query.Count();
            // The sort field must be a single identifier. For example, "Color" is kept, while
            // "Name desc" or "Id,Name" fall back to Name, so the dynamic OrderBy string only ever
            // holds one property name.
            var sortField = model.sidx != null && Regex.IsMatch(model.sidx, @"^[A-Za-z_][A-Za-z0-9_]*$") ? model.sidx : "Name";
            query = model.sord == "desc" ? query.OrderBy(sortField + " descending") : query.OrderBy(sortField);

            return Json(new
            {
                page = model.page,
                records = count,
                total = (count - 1) / model.rows + 1,
                rows = query.Skip((model.page - 1) * model.rows).Take(model.rows).ToList()
            });
        }

        public ActionResult New()
        {
            return View(new NewProductCategoryModel());
        }

        [HttpPost]
        public ActionResult New(NewProductCategoryModel model)
        {
            if (!ModelState.IsValid)
            {
                return View(model);
            }

            // Products are chosen only when a category is created; the edit call passes no
            // products.
            _productService.CreateProductCategory(model.Name, model.Color, model.Description, model.SelectedProducts);
            return RedirectToAction("Index");
        }

        public ActionResult Edit(int id)
        {
            return View(new EditProductCategoryModel(_productService.GetProductCategory(id)));
        }

        [HttpPost]
        public ActionResult Edit(EditProductCategoryModel model)
        {
            if (!ModelState.IsValid)
            {
                return View(model);
            }

            _productService.EditProductCategory(model.Id, model.Name, model.Color, model.Description);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Answers Success, which the list's delete dialog reads.
        /// </summary>
        [HttpPost]
        public JsonResult Delete(int id)
        {
            _productService.DeleteProductCategory(id);
            return Json(new { Success = true, Message = GlobalResources.Global.SuccessfullyDeleted });
        }
    }
}
