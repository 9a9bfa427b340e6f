using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// What the product pickers and product lists ask of the products: the pages of the select2
    /// pickers (ProductsAjaxSelect2HtmlHelper, ProductItemsAjaxSelect2HtmlHelper) and a product's icon.
    /// </summary>
    [ExtendedAuthorize]
    public class ProductsController : Controller
    {
        private readonly IProductService _productService;

        public ProductsController(IProductService productService)
        {
            _productService = productService;
        }

        /// <summary>
        /// One page of the products whose name contains the term, by name; a category's own products
        /// are left out when the picker names it.
        /// </summary>
        [HttpPost]
        public JsonResult ProductsForSelect2Ajax(string term, int pageSize, int pageNum, int? excludedCategoryId)
        {
            var query = _productService.ProductsQueryable().Where(wh => !wh.IsDisabled);

            if (!string.IsNullOrEmpty(term))
            {
                query = query.Where(wh => wh.Name.Contains(term));
            }
            if (excludedCategoryId.HasValue)
            {
                query = query.Where(wh => wh.ProductCategoryId != excludedCategoryId);
            }

            var total = query.Count();
            var page = query.OrderBy(or => or.Name).Skip(pageSize * (pageNum - 1)).Take(pageSize).AsEnumerable();

            return Json(new Select2PagedResult
            {
                PageNum = pageNum,
                PageSize = pageSize,
                Total = total,
                Results = page.Select(sl => (Select2Result)new Select2ProductResult
                {
                    id = sl.Id.ToString(),
                    text = sl.Name,
                    hasImage = sl.Image != null,
                    fontIcon = sl.FontIcon,
                    color = sl.Color
                }).ToList()
            });
        }

        /// <summary>
        /// One page of the active product items of a user (or all, without one) whose product name
        /// or description contains the term.
        /// </summary>
        [HttpPost]
        public JsonResult ProductItemsForSelect2Ajax(string term, int pageSize, int pageNum, string userProviderKey)
        {
            var query = _productService.ActiveProductItemsQueryable();

            if (!string.IsNullOrEmpty(userProviderKey))
            {
                query = query.Where(wh => wh.UserProviderKey == userProviderKey);
            }
            if (!string.IsNullOrEmpty(term))
            {
                query = query.Where(wh => wh.Product.Name.Contains(term) || wh.Description.Contains(term));
            }

            var total = query.Count();
            var page = query.OrderBy(or => or.Product.Name).Skip(pageSize * (pageNum - 1)).Take(pageSize).AsEnumerable();

            return Json(new Select2PagedResult
            {
                PageNum = pageNum,
                PageSize = pageSize,
                Total = total,
                Results = page.Select(sl => (Select2Result)new Select2ProductItemResult
                {
                    id = sl.Id.ToString(),
                    text = sl.Product.Name,
                    description = sl.Description,
                    productId = sl.ProductId,
                    productHasImage = sl.Product.Image != null,
                    productFontIcon = sl.Product.FontIcon,
                    productColor = sl.Product.Color,
                    productCategoryExists = sl.Product.ProductCategory != null,
                    productCategoryName = sl.Product.ProductCategory?.Name,
                    productCategoryColor = sl.Product.ProductCategory?.Color
                }).ToList()
            });
        }

        /// <summary>
        /// The product's stored image; nothing (404) for a product without one.
        /// </summary>
        public ActionResult GetProductIcon(int id)
        {
            System.Drawing.Imaging.ImageFormat imageFormat;
            var image = _productService.GetProductPhoto(id, out imageFormat);
            if (image == null)
            {
                return HttpNotFound();
            }
            return File(image, "image/jpeg");
        }
    }
}
