/*
 * Offers a ticket submitter a preselected product when exactly one active product item belongs to
 * them, matched by user provider key or, when set, by customer id. The same filter runs twice:
 * first to count the matches, then to load the single match. That item is projected into product,
 * category and field data and turned into one ExtendedSelectListItem whose HTML attribute holds
 * that data as JSON. Any other count gives an empty list.
 */
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models.Extensions;
using RequestorWebMVC.Models.Shared;
using System.Collections.Generic;
using System.Linq;

namespace RequestorWebMVC.Controllers
{

  public partial class TicketsController : System.Web.Mvc.Controller
  {

    /// <summary>
    /// Returns either a one-element list or an empty list, never null.
    /// </summary>
    private List<ExtendedSelectListItem> IfTheSubmitterHasOnlyOneProductReturnsTheProduct(MembershipUserR submitter)
    {
      // The customer-id branch yields false when the submitter has no CustomerId, so then only
      // items matched on UserProviderKey count; zero matches or two or more matches skip to the
      // empty list.
      if (_productService.ActiveProductItemsQueryable().Where(x => x.UserProviderKey == submitter.UserProviderKey || (submitter.CustomerId.HasValue ? submitter.CustomerId == x.CustomerId : false)).Count() == 1)
      {
        // Used only in the final Select, which runs in memory after the first ToList.
        var js = new System.Web.Script.Serialization.JavaScriptSerializer();
        // Only fields with ShowInSelect are kept, ordered by Index, each read from the field-data
        // row for this item; text is cut to 100 characters (250 becomes 100, 40 stays 40) and a
        // missing field item gives an empty title.
        return _productService.ActiveProductItemsQueryable()
          .Where(x => x.UserProviderKey == submitter.UserProviderKey || (submitter.CustomerId.HasValue ? submitter.CustomerId == x.CustomerId : false))
          .Select(x => new
          {
            x.Id,
            ProductName = x.Product.Name,
            x.ProductId,
            x.Description,
            ProductCategoryExists = x.Product.ProductCategoryId.HasValue,
            ProductCategoryColor = x.Product.ProductCategory.Color,
            ProductCategoryName = x.Product.ProductCategory.Name,
            ProductHasImage = x.Product.Image != null,
            ProductFontIcon = x.Product.FontIcon,
            ProductColor = x.Product.Color,
            ProductFieldData = x.Product.ProductFields.Where(pf => pf.ShowInSelect).OrderBy(pf => pf.Index).Select(pf => new Select2ProductItemDataResult()
            {
              LongValue = pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == x.Id).LongValue,
              CheckBoxValue = pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == x.Id).CheckBoxValue,
              DoubleValue = pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == x.Id).DoubleValue,
              DateValue = pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == x.Id).DateValue,
              TextBoxValue = pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == x.Id).TextBoxValue != null ? pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == x.Id).TextBoxValue.Substring(0, pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == x.Id).TextBoxValue.Length > 100 ? 100 : pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == x.Id).TextBoxValue.Length) : null,
              ProductFieldItemTitle = pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == x.Id).ProductFieldItem != null ? pf.ProductFieldData.FirstOrDefault(f => f.ProductItemId == x.Id).ProductFieldItem.Title : "",
              CustomFieldTitle = pf.CustomFieldTitle,
              CustomFieldType = pf.CustomFieldType,
              FieldType = pf.FieldType
            }).ToList()
          }).ToList()
          .Select(x => new ExtendedSelectListItem()
          {
            Value = x.Id.ToString(),
            Text = x.ProductName,
            HtmlAttributes = new { data_ProductFieldData = js.Serialize(new Select2ProductItemResult() { id = x.Id.ToString(), text = x.ProductName, description = x.Description, productId = x.ProductId, productColor = x.ProductColor, productHasImage = x.ProductHasImage, productFontIcon = x.ProductFontIcon, productCategoryName = x.ProductCategoryName, productCategoryColor = x.ProductCategoryColor, productCategoryExists = x.ProductCategoryExists, productFieldData = x.ProductFieldData }) }
          }).ToList();              
      }
      // Reached when the match count is not exactly one.
      return new List<ExtendedSelectListItem>();
    }

  }


} 
