/*
 * Serves a Web API for products, the items attached to them and their custom fields. It turns
 * posted data into calls on the product service and turns service entities back into result
 * objects. Every action first checks the user returned by GetUser: product and product item
 * actions need the operator flag, and custom field actions need the administrator flag. A failed
 * role check answers 400, not 401. Posted products pass through CheckProductDataIntegrity, and
 * posted item field values pass through FillAndCheckProductItemFromFields, before any write, so a
 * rejected request never reaches a write call on the service. The two list actions share the same
 * paging defaults and the same page count formula.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using RequestorApiDataStructures.DataStructures;
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using RequestorWebMVC.Models.Attributes;
using System.IO;
using System.Drawing;
using RequestorApiDataStructures;
using System.Text.RegularExpressions;
using Requestor.Domain.Model.OperationMessages;

namespace RequestorWebMVC.Controllers.API
{
	/// <summary>
	/// The attribute sits on the class, so it applies to every action here, and all actions share
	/// the one service instance held in _productService.
	/// </summary>
	[ExtendedApiAuthorize]
	public class ProductsController : BaseApiController
	{
		#region Services
		/// <summary>
		/// Resolved from the container by a field initializer, so each controller instance gets its
		/// service when it is constructed; Web API builds a controller per request.
		/// </summary>
		private IProductService _productService = IoCWorker.Resolve<IProductService>();
		#endregion

		#region Products
		/// <summary>
		/// List products.
		/// </summary>
		/// <response code="200">Return the collection of products.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[ResponseType(typeof(GetProductsResult))]
		[HttpGet]
		public IHttpActionResult GetProducts(int? pageIndex = null, int? pageSize = null) {
			//POLITICA: Checking roles
			if (!GetUser().IsOperator) {
				// Missing rights come back as 400 Bad Request, the same status as validation
				// errors, so clients can tell them apart only by the message text.
				return BadRequest("Insufficient rights.");
			}

			// A missing or negative page index falls back to the first page, index 0.
			if (pageIndex == null || pageIndex < 0) {
				pageIndex = 0;
			}

			// A missing or non-positive page size falls back to 1, so a request without paging
			// parameters returns a single product rather than the full list.
			if (pageSize == null || pageSize < 1) {
				pageSize = 1;
			}

			var products = _productService.ProductsQueryable();
			// Counted on the whole unpaged query, so TotalItems reflects all products, not only
			// the returned page.
			var count = products.Count();
			// Ordering by Id descending puts the highest ids first and gives Skip a fixed order;
			// pageIndex 2 with pageSize 10 skips 20 rows and takes the next 10. The Select is
			// applied to the queryable before ToList, so only that page is materialized into
			// results.
			var pagedProducts = products.OrderByDescending(x => x.Id).Skip(pageIndex.Value * pageSize.Value).Take(pageSize.Value).Select(s => new GetProductResult {
				Id = s.Id,
				Name = s.Name,
				Code = s.Code,
				Description = s.Description,
				IsDisabled = s.IsDisabled,
				ProductCategoryId = s.ProductCategoryId,
				Image = s.Image,
				FontIcon = s.FontIcon,
				Color = s.Color				
			}).ToList();

			// TotalPages is a ceiling division: 25 items at size 10 give (24 / 10) + 1 = 3, and 20
			// items give (19 / 10) + 1 = 2. For 0 items, integer division truncates toward zero,
			// so (-1 / 10) + 1 = 1 and an empty list still reports one page.
			var result = new GetProductsResult {
				PagedProducts = new PagedData<GetProductResult> {
					Items = pagedProducts,
					PageIndex = pageIndex.Value,
					PageSize = pageSize.Value,
					TotalItems = count,
					TotalPages = ((count - 1) / pageSize.Value) + 1
				}
			};

			return Ok(result);
		}
		
		/// <summary>
		/// Get product by id.
		/// </summary>
		/// <param name="id">Product id.</param>
		/// <response code="200">Return the product.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[ResponseType(typeof(GetProductResult))]
		[HttpGet]
		public IHttpActionResult GetProduct(int id) {
			//POLITICA: Checking roles
			if (!GetUser().IsOperator) {
				return BadRequest("Insufficient rights.");
			}

			// A null product from the service is reported as 400 with a message rather than 404.
			Product product = _productService.GetProduct(id);
			if (product == null) {
				return BadRequest("Product doesn't exist.");
			}

			// Maps the entity field by field onto the same result shape that GetProducts uses for
			// each entry.
			return Ok(new GetProductResult {
				Id = product.Id,
				Name = product.Name,
				Code = product.Code,
				Description = product.Description,
				IsDisabled = product.IsDisabled,
				ProductCategoryId = product.ProductCategoryId,
				Image = product.Image,
				FontIcon = product.FontIcon,
				Color = product.Color
			});
		}

		/// <summary>
		/// Check the product data integrity.
		/// </summary>
		/// <param name="product">Product.</param>
		/// <response code="200">Return bool.Success if the message os suceess.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		private OperationMessage CheckProductDataIntegrity(NewProductPost product) {


			// Checks run in order and return the first failure, so a post with several problems
			// reports only the first. A null or empty name fails here, before its length is read.
			if (string.IsNullOrEmpty(product.Name)) {
				return new OperationMessage("The product name is requeired.", MessageType.Error);
			}

			// The limit is inclusive: a 256-character name passes and 257 fails.
			if (product.Name.Length > 256) {
				return new OperationMessage("Max length for product name is 256.", MessageType.Error);
			}

			// With the null-conditional operator, a null Code gives a null int?, and the
			// comparison is false, so Code and Color are optional and only their length is
			// limited.
			if (product.Code?.Length > 32) {
				return new OperationMessage("Max length for product code is 32.", MessageType.Error);
			}

			if (product.Color?.Length > 32) {
				return new OperationMessage("Max length for product color is 32.", MessageType.Error);
			}

			// At least one visual is needed: any non-null image byte array satisfies this check,
			// and so does a non-empty FontIcon.
			if (product.Image == null && string.IsNullOrEmpty(product.FontIcon)) {
				return new OperationMessage("You must fill Image or FontIcon.", MessageType.Error);
			}



			// Callers test Success and read Message only on failure.
			return OperationMessage.SuccessOperationMessage;
		}


		/// <summary>
		/// Insert the product.
		/// </summary>
		/// <param name="product">Product.</param>
		/// <response code="200">Return the InsertProductResult.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[ResponseType(typeof(InsertProductResult))]
		[HttpPost]
		public IHttpActionResult InsertProduct(NewProductPost product) {
			//POLITICA: Checking roles
			if (!GetUser().IsOperator) {
				return BadRequest("Insufficient rights.");
			}

			// Validation runs before the service call, so invalid input never creates a product.
			OperationMessage operationMessage = CheckProductDataIntegrity(product);
			if (!operationMessage.Success) {
				return BadRequest(operationMessage.Message);
			}

			// Image bytes are decoded into a System.Drawing Image here and passed with PNG as the
			// format, and a null Image passes null. IsDisabled is inverted, so the argument in
			// that position receives true for an enabled product.
			int id = _productService.CreateProduct(
				product.Name,
				product.Code,
				product.Description,
				product.ProductCategoryId,
				product.FontIcon,
				!product.IsDisabled,
				product.Color,
				product.Image == null ? null : Image.FromStream(new MemoryStream(product.Image)),
				ImageFormat.Png
			);

			// Returns the id from CreateProduct so the client can address the new product in later
			// calls.
			return Ok(new InsertProductResult {
				Id = id
			});
		}

		/// <summary>
		/// Update the product.
		/// </summary>
		/// <param name="product">Product.</param>
		/// <response code="200">Return HttpStatus.OK</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[HttpPost]
		public IHttpActionResult UpdateProduct(EditProductPost product) {
			//POLITICA: Checking roles
			if (!GetUser().IsOperator) {
				return BadRequest("Insufficient rights.");
			}

			// An EditProductPost is passed where a NewProductPost is expected, so it must be one
			// or convert to one, and create and update share the same rules.
			OperationMessage operationMessage = CheckProductDataIntegrity(product);
			if (!operationMessage.Success) {
				return BadRequest(operationMessage.Message);
			}

			// Existence is checked after validation, so an invalid post for a missing id reports
			// the validation error.
			var existingProduct = _productService.GetProduct(product.Id);
			if (existingProduct == null) {
				return BadRequest("The product doesn't exist");
			}

			// Uses the same argument layout as CreateProduct plus the id and DeleteImage.
			// DeleteImage and any new Image are both forwarded, and the service decides how they
			// combine.
			_productService.SaveProduct(
				product.Id,
				product.Name,
				product.Code,
				product.Description,
				product.ProductCategoryId,
				product.FontIcon,
				!product.IsDisabled,
				product.Color,
				product.DeleteImage,
				product.Image == null ? null : Image.FromStream(new MemoryStream(product.Image)),
				ImageFormat.Png
			);

			return Ok();
		}

		/// <summary>
		/// Delete the product.
		/// </summary>
		/// <param name="id">Product id.</param>
		/// <response code="200">Return HttpStatus.OK</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[HttpPost]
		public IHttpActionResult DeleteProduct(int id) {
			//POLITICA: Checking roles
			if (!GetUser().IsOperator) {
				return BadRequest("Insufficient rights.");
			}

			// No existence check is made here; 200 is returned once the service call returns.
			_productService.DeleteProduct(id);
			return Ok();
		}
		#endregion

		#region ProductsItems

		/// <summary>
		/// List product items by product id.
		/// </summary>
		/// <response code="200">Return the collection of productitems.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[ResponseType(typeof(GetProductItemsResult))]
		[HttpGet]
		public IHttpActionResult GetProductItems(int id, int? pageIndex = null, int? pageSize = null) {
			//POLITICA: Checking roles
			if (!GetUser().IsOperator) {
				return BadRequest("Insufficient rights.");
			}

			// Uses the same paging defaults as GetProducts: index 0 and a page size of 1.
			if (pageIndex == null || pageIndex < 0) {
				pageIndex = 0;
			}

			if (pageSize == null || pageSize < 1) {
				pageSize = 1;
			}

			// Filters to the given product before counting, so TotalItems is per product, and a
			// product with no items yields an empty page and a TotalPages of 1.
			var productItems = _productService.ProductItemWithDataQueryable().Where(w => w.ProductItem.ProductId == id);
			var count = productItems.Count();
			// Ordered by CustomerId descending, then by UserProviderKey ascending. Each item's
			// field data maps to ProductItemFieldData, and a missing ProductFieldItem becomes a
			// null SelectedItem instead of being dereferenced.
			var pagedProductItems = productItems.OrderByDescending(x => x.ProductItem.CustomerId).ThenBy(t => t.ProductItem.UserProviderKey).Skip(pageIndex.Value * pageSize.Value).Take(pageSize.Value).Select(pi => new GetProductItemResult {
				Id = pi.ProductItem.Id,
				IsDisabled = pi.ProductItem.IsDisabled,
				UserProviderKey = pi.ProductItem.UserProviderKey,
				CustomerId = pi.ProductItem.CustomerId,
				Description = pi.ProductItem.Description,
				Data = pi.ProductFieldData.Select(pifd => new ProductItemFieldData {
					BoolValue =pifd.CheckBoxValue,
					DateValue=pifd.DateValue,
					DoubleValue=pifd.DoubleValue,
					LongValue=pifd.LongValue,
					ProductFieldId=pifd.ProductFieldId,
					SelectedItem = (pifd.ProductFieldItem == null) ? null : new ProductItemFieldItemData{
						Id = pifd.ProductFieldItem.Id,
						Title = pifd.ProductFieldItem.Title
					} ,
					StringValue=pifd.TextBoxValue
				}).ToList()
			}).ToList();

			var result = new GetProductItemsResult {
				PagedProductItems = new PagedData<GetProductItemResult> {
					Items = pagedProductItems,
					PageIndex = pageIndex.Value,
					PageSize = pageSize.Value,
					TotalItems = count,
					TotalPages = ((count - 1) / pageSize.Value) + 1
				}
			};

			return Ok(result);
		}

		/// <summary>
		/// Get the product item by id.
		/// </summary>
		/// <param name="id">Product Item id.</param>
		/// <response code="200">Return the GetProductItemResult.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[ResponseType(typeof(GetProductItemResult))]
		[HttpGet]
		public IHttpActionResult GetProductItem(int id) {
			//POLITICA: Checking roles
			if (!GetUser().IsOperator) {
				return BadRequest("Insufficient rights.");
			}

			// Loads the item together with its field data, so the mapping below needs no further
			// service calls.
			var productItem = _productService.GetProductItemWithData(id);
			if (productItem == null) {
				return BadRequest("Product doesn't exist.");
			}

			// Builds the same shape as each entry of GetProductItems.
			return Ok(new GetProductItemResult {
				Id = productItem.ProductItem.Id,
				IsDisabled = productItem.ProductItem.IsDisabled,
				UserProviderKey = productItem.ProductItem.UserProviderKey,
				CustomerId = productItem.ProductItem.CustomerId,
				Description = productItem.ProductItem.Description,
				Data = productItem.ProductFieldData.Select(s => new ProductItemFieldData{
					BoolValue = s.CheckBoxValue,
					DateValue = s.DateValue,
					DoubleValue = s.DoubleValue,
					LongValue = s.LongValue,
					ProductFieldId = s.ProductFieldId,
					SelectedItem = s.ProductFieldItem == null ? null : new ProductItemFieldItemData {
						Id = s.ProductFieldItem.Id,
						Title = s.ProductFieldItem.Title
					},
					StringValue = s.TextBoxValue
				}).ToList()

			});
		}

		/// <summary>
		/// Validates each posted value against its stored field definition and appends a
		/// ProductFieldData to productItem.ProductFieldData for each one that passes. It stops at
		/// the first failure and returns its message. Entries added before that point stay on the
		/// entity, but the callers then return 400 without saving it. Values whose field type is
		/// not Custom, or whose custom type has no case below, add nothing and raise no error.
		/// </summary>
		private OperationMessage FillAndCheckProductItemFromFields(ProductItem productItem, List<ProductItemFieldData> fields) {
			// A null list is treated as empty, so an item with no field values passes.
			if (fields == null) {
				fields = new List<ProductItemFieldData>();
			}
			for (int i = 0; i < fields.Count; i++) {
				var field = fields[i];
				// Fetches each definition by id, one service call per posted value, and an unknown
				// id fails the whole item.
				var productField = _productService.GetProductField(field.ProductFieldId);
				if (productField == null) {
					return new OperationMessage(string.Format("The field doesn't exist id:{0}.", field.ProductFieldId), MessageType.Error);
				}


				// Only the Custom field type is handled; the inner switch picks which member of
				// the posted value is read and stored.
				switch (productField.FieldType) {
					case Requestor.Domain.Model.Enumerations.ProductFieldTypeEnum.Custom:
						switch (productField.CustomFieldType) {
							case CustomFieldTypeEnum.Url:
								if (productField.Required && string.IsNullOrEmpty(field.StringValue)) {
									return new OperationMessage(string.Format("The field is required id:{0}.", productField.Id), MessageType.Error);
								} else if (!string.IsNullOrEmpty(field.StringValue) && !Regex.IsMatch(field.StringValue, @"^(\w+:\/\/|(www\.)).*$")) {
									return new OperationMessage(string.Format("The field doesn't have the right format id:{0}.", productField.Id), MessageType.Error);
								}
								productItem.ProductFieldData.Add(new ProductFieldData {
									ProductFieldId = productField.Id,
									TextBoxValue = field.StringValue
								});
								break;
							// Email shares the Textbox path: only presence is checked when
							// required, and the text goes into TextBoxValue.
							case CustomFieldTypeEnum.Textbox:
							case CustomFieldTypeEnum.Email:
								if (productField.Required && string.IsNullOrEmpty(field.StringValue)) {
									return new OperationMessage(string.Format("The field is required id:{0}.", productField.Id), MessageType.Error);
								}
								productItem.ProductFieldData.Add(new ProductFieldData {
									ProductFieldId = productField.Id,
									TextBoxValue = field.StringValue
								});
								break;
							// Numeric stores LongValue, Decimal stores DoubleValue, CheckBox
							// stores CheckBoxValue and Date stores DateValue. Each rejects a null
							// only when the field is required, so an optional null is still stored
							// as an entry with an empty value.
							case CustomFieldTypeEnum.Numeric:
								if (productField.Required && field.LongValue == null) {
									return new OperationMessage(string.Format("The field is required id:{0}.", productField.Id), MessageType.Error);
								}
								productItem.ProductFieldData.Add(new ProductFieldData {
									ProductFieldId = productField.Id,
									LongValue = field.LongValue
								});
								break;
							case CustomFieldTypeEnum.Decimal:
								if (productField.Required && field.DoubleValue == null) {
									return new OperationMessage(string.Format("The field is required id:{0}.", productField.Id), MessageType.Error);
								}
								productItem.ProductFieldData.Add(new ProductFieldData {
									ProductFieldId = productField.Id,
									DoubleValue = field.DoubleValue
								});
								break;
							case CustomFieldTypeEnum.CheckBox:
								if (productField.Required && field.BoolValue == null) {
									return new OperationMessage(string.Format("The field is required id:{0}.", productField.Id), MessageType.Error);
								}
								productItem.ProductFieldData.Add(new ProductFieldData {
									ProductFieldId = productField.Id,
									CheckBoxValue = field.BoolValue
								});
								break;
							case CustomFieldTypeEnum.Date:
								if (productField.Required && field.DateValue == null) {
									return new OperationMessage(string.Format("The field is required id:{0}.", productField.Id), MessageType.Error);
								}
								productItem.ProductFieldData.Add(new ProductFieldData {
									ProductFieldId = productField.Id,
									DateValue = field.DateValue
								});
								break;
							// For DropDown only the selected item's id is kept. A given selection
							// must exist according to GetProductFieldItem, and no selection on an
							// optional field stores a null ProductFieldItemId.
							case CustomFieldTypeEnum.DropDown:
								if (productField.Required && field.SelectedItem == null) {
									return new OperationMessage(string.Format("The field is required id:{0}.", productField.Id), MessageType.Error);
								} else if (field.SelectedItem != null && _productService.GetProductFieldItem(field.SelectedItem.Id) == null) {
									return new OperationMessage(string.Format("The selectedItem doesn't exit selectedItem:{0}.", field.SelectedItem.Id), MessageType.Error);
								}
								productItem.ProductFieldData.Add(new ProductFieldData {
									ProductFieldId = productField.Id,
									ProductFieldItemId = field.SelectedItem?.Id
								});
								break;
						}
						// Leaves the outer switch; values of any other field type are skipped.
						break;
				}
			}
			// Reached only when every posted value passed its checks.
			return OperationMessage.SuccessOperationMessage;
		}

		/// <summary>
		/// Add the product  item to product.
		/// </summary>
		/// <param name="productItemPost">AddProductItemToProductPost.</param>
		/// <response code="200">Return the Id of product item.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[HttpPost]
		public IHttpActionResult AddProductItemToProduct(AddProductItemToProductPost productItemPost) {
			//POLITICA: Checking roles
			var membersip = GetUser();
			// The user is kept in a variable because its UserProviderKey is also passed to the
			// service with the new item below.
			if (!membersip.IsOperator) {
				return BadRequest("Insufficient rights.");
			}

			// The parent product must exist before an item can be attached to it.
			if (_productService.GetProduct(productItemPost.ProductId) == null) {
				return BadRequest("Product doesn't exist.");
			}

			// An item needs at least one owner reference, either a CustomerId or a non-empty
			// UserProviderKey; either one alone is enough.
			if (productItemPost.CustomerId == null
				&& string.IsNullOrEmpty(productItemPost.UserProviderKey)) {
				return BadRequest("You must fill The CustomerId or UserProviderKey.");
			}


			// The entity starts without field data, and FillAndCheckProductItemFromFields adds
			// those entries next.
			ProductItem productItem = new ProductItem {
				CustomerId = productItemPost.CustomerId,
				UserProviderKey = productItemPost.UserProviderKey,
				ProductId = productItemPost.ProductId,
				Description = productItemPost.Description,
				IsDisabled = productItemPost.IsDisabled
			};

			
			OperationMessage operationMessage = FillAndCheckProductItemFromFields(productItem, productItemPost.ProductItemFieldData);
			if (!operationMessage.Success) {
				return BadRequest(operationMessage.Message);
			}
			
			// Saving happens only after every field value has been validated, and the id the
			// service returns becomes the response body.
			var productItemId = _productService.AddProductItemToProduct(productItem, membersip.UserProviderKey);

			return Ok(productItemId);
		}

		/// <summary>
		/// Update  the product  item to product.
		/// </summary>
		/// <param name="productItemPost">UpdateProductItemToProductPost.</param>
		/// <response code="200">Return HttpStatus.OK.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[HttpPost]
		public IHttpActionResult UpdateProductItemToProduct(UpdateProductItemToProductPost productItemPost) {
			//POLITICA: Checking roles
			var membersip = GetUser();
			if (!membersip.IsOperator) {
				return BadRequest("Insufficient rights.");
			}

			// Both the product and the item must exist before anything is built.
			if (_productService.GetProduct(productItemPost.ProductId) == null) {
				return BadRequest("Product doesn't exist.");
			}

			if (_productService.GetProductItem(productItemPost.Id) == null) {
				return BadRequest("Product item doesn't exist.");
			}

			if (productItemPost.CustomerId == null
				&& string.IsNullOrEmpty(productItemPost.UserProviderKey)) {
				return BadRequest("You must fill The CustomerId or UserProviderKey.");
			}

			// A fresh entity with the posted Id carries the full replacement state, including
			// field data rebuilt from the post, to EditProductItem.
			ProductItem productItem = new ProductItem {
				Id = productItemPost.Id,
				CustomerId = productItemPost.CustomerId,
				UserProviderKey = productItemPost.UserProviderKey,
				ProductId = productItemPost.ProductId,
				Description = productItemPost.Description,
				IsDisabled = productItemPost.IsDisabled
			};


			OperationMessage operationMessage = FillAndCheckProductItemFromFields(productItem, productItemPost.ProductItemFieldData);
			if (!operationMessage.Success) {
				return BadRequest(operationMessage.Message);
			}

			_productService.EditProductItem(productItem, membersip.UserProviderKey);


			return Ok();
		}

		/// <summary>
		/// Delete the product item.
		/// </summary>
		/// <param name="id">Product Item id.</param>
		/// <response code="200">Return HttpStatus.OK</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[HttpPost]
		public IHttpActionResult DeleteProductItem(int id) {
			//POLITICA: Checking roles
			if (!GetUser().IsOperator) {
				return BadRequest("Insufficient rights.");
			}

			// As with DeleteProduct, 200 follows the service call without an existence check.
			_productService.DeleteProductItem(id);
			return Ok();
		}
		#endregion

		#region ProductsCustomFields

		/// <summary>
		/// Get products custom fields.
		/// </summary>
		/// <param name="id">Product id</param>
		/// <response code="200">Return the collection of GetProductsCustomFieldResult.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[ResponseType(typeof(List<GetProductsCustomFieldResult>))]
		[HttpGet]
		public IHttpActionResult GetProductsCustomFields(int id) {
			//POLITICA: Checking roles
			if (!GetUser().IsAdministrator) {
				// Custom field actions require the administrator flag instead of the operator
				// flag.
				return BadRequest("Insufficient rights.");
			}

			// Returns the product's fields ordered by Index, each with its selectable items; an
			// unknown product id gives an empty list, not an error.
			return Ok(_productService.ProductFieldsQueryable().Where(w => w.ProductId == id).OrderBy(o => o.Index).Select(productField => new GetProductsCustomFieldResult {
				Id = productField.Id,
				Index = productField.Index,
				CustomFieldTitle = productField.CustomFieldTitle,
				CustomFieldType = productField.CustomFieldType,
				Description = productField.Description,
				DoNotShowInTicket = productField.DoNotShowInTicket,
				FieldType = productField.FieldType,
				HintText = productField.HintText,
				MaxLength = productField.MaxLength,
				MinLength = productField.MinLength,
				PleaseSelect = productField.PleaseSelect,
				ProductId = productField.ProductId,
				Required = productField.Required,
				ShowInSelect = productField.ShowInSelect,
				Items = productField.ProductFieldItems.Select(item => new ProductsCustomFieldItemResult {
					Id = item.Id,
					Index = item.Index,
					Title = item.Title,
				}).ToList()
			}).ToList());
		}

		/// <summary>
		/// Get the product custom field by Id input.
		/// </summary>
		/// <param name="id">Product custom field id.</param>
		/// <response code="200">Return GetProductsCustomFieldResult.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[ResponseType(typeof(int))]
		[HttpGet]
		public IHttpActionResult GetProductsCustomField(int id) {
			//POLITICA: Checking roles
			if (!GetUser().IsAdministrator) {
				return BadRequest("Insufficient rights.");
			}

			ProductField field = _productService.ProductFieldsQueryable().FirstOrDefault(f => f.Id == id);

			// Unlike the other lookups in this controller, a missing field answers 404 Not Found.
			if (field == null) {
				return NotFound();
			}

			return Ok(new GetProductsCustomFieldResult {
				Id = field.Id,
				Index = field.Index,
				CustomFieldTitle = field.CustomFieldTitle,
				CustomFieldType = field.CustomFieldType,
				Description = field.Description,
				DoNotShowInTicket = field.DoNotShowInTicket,
				FieldType = field.FieldType,
				HintText = field.HintText,
				MaxLength = field.MaxLength,
				MinLength = field.MinLength,
				PleaseSelect = field.PleaseSelect,
				ProductId = field.ProductId,
				Required = field.Required,
				ShowInSelect = field.ShowInSelect,
				Items = field.ProductFieldItems.Select(item => {
					return new ProductsCustomFieldItemResult {
						Id = item.Id,
						Index = item.Index,
						Title = item.Title,
					};
				}).ToList()
			});
		}

		/// <summary>
		/// Create product custom field.
		/// </summary>
		/// <param name="productCustomFieldPost">CreateProductCustomFieldPost</param>
		/// <response code="200">Return the product custom field id.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[ResponseType(typeof(int))]
		[HttpPost]
		public IHttpActionResult CreateProductCustomField(CreateProductCustomFieldPost productCustomFieldPost) {
			//POLITICA: Checking roles
			if (!GetUser().IsAdministrator) {
				return BadRequest("Insufficient rights.");
			}

			// A null post, a None type and a missing product are each rejected before anything is
			// written.
			if (productCustomFieldPost == null) {
				return BadRequest("Post is empty");
			}

			if (productCustomFieldPost.CustomFieldType == CustomFieldTypeEnum.None) {
				return BadRequest("Wrong custom field type.");
			}

			if (_productService.GetProduct(productCustomFieldPost.ProductId) == null) {
				return BadRequest("The Product doesn't exist");
			}

			// A null item list becomes empty so the DropDown check and the Select below can run.
			// Only DropDown requires at least one item, and the other types accept none.
			if (productCustomFieldPost.Items == null) {
				productCustomFieldPost.Items = new List<CreateProductCustomFieldPost.ProductsCustomFieldItemPost>();
			}
			if (productCustomFieldPost.CustomFieldType == CustomFieldTypeEnum.DropDown && !productCustomFieldPost.Items.Any()) {
				return BadRequest("You need to fill at least one Item for custom field type DropDown");
			}

			// Creation takes two steps: ProductFieldAddType stores the product, type, index and
			// title and returns the new id, which ProductFieldSaveSettings then needs in order to
			// apply the remaining settings and the items.
			var productFieldId = _productService.ProductFieldAddType(productCustomFieldPost.ProductId
				, productCustomFieldPost.CustomFieldType
				, productCustomFieldPost.Index
				, productCustomFieldPost.CustomFieldTitle);

			// Carries the new id and the remaining settings from the post; type and Index are left
			// out because they went to the first call.
			ProductField productField = new ProductField {
				Id = productFieldId,
				CustomFieldTitle = productCustomFieldPost.CustomFieldTitle,
				ProductId = productCustomFieldPost.ProductId,
				PleaseSelect = productCustomFieldPost.PleaseSelect,
				ShowInSelect = productCustomFieldPost.ShowInSelect,
				Description = productCustomFieldPost.Description,
				DoNotShowInTicket = productCustomFieldPost.DoNotShowInTicket,
				MaxLength = productCustomFieldPost.MaxLength,
				MinLength = productCustomFieldPost.MinLength,
				Required = productCustomFieldPost.Required,
				HintText = productCustomFieldPost.HintText
			};
			// Every posted item is new here, so items are passed with only Index and Title.
			_productService.ProductFieldSaveSettings(productField, productCustomFieldPost.Items.Select(item => {
				return new ProductFieldItem {
					Index = item.Index,
					Title = item.Title
				};
			}).ToList());

			return Ok(productFieldId);
		}

		/// <summary>
		/// Edit product custom field.
		/// </summary>
		/// <param name="productCustomFieldPost">EditProductCustomFieldPost</param>
		/// <response code="200">Return HttpStatus.OK.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[HttpPost]
		public IHttpActionResult EditProductCustomField(EditProductCustomFieldPost productCustomFieldPost) {
			//POLITICA: Checking roles
			if (!GetUser().IsAdministrator) {
				return BadRequest("Insufficient rights.");
			}

			if (productCustomFieldPost == null) {
				return BadRequest("Post is empty");
			}

			// A null list becomes empty so the Any checks and the filters below can run.
			if (productCustomFieldPost.Items == null) {
				productCustomFieldPost.Items = new List<EditProductCustomFieldPost.ProductsCustomFieldItemPost>();
			}

			ProductField dbField = _productService.GetProductField(productCustomFieldPost.Id);

			if (dbField == null) {
				return NotFound();
			}

			// The DropDown rule reads the type from the stored field, not from the post.
			if (dbField.CustomFieldType == CustomFieldTypeEnum.DropDown && !productCustomFieldPost.Items.Any()) {
				return BadRequest("You need to fill at least one Item for custom field type DropDown");
			}

			// ProductId, type and Index are not copied, so only the settings below reach
			// ProductFieldSaveSettings.
			ProductField productField = new ProductField {
				Id = productCustomFieldPost.Id,
				CustomFieldTitle = productCustomFieldPost.CustomFieldTitle,
				PleaseSelect = productCustomFieldPost.PleaseSelect,
				ShowInSelect = productCustomFieldPost.ShowInSelect,
				Description = productCustomFieldPost.Description,
				DoNotShowInTicket = productCustomFieldPost.DoNotShowInTicket,
				MaxLength = productCustomFieldPost.MaxLength,
				MinLength = productCustomFieldPost.MinLength,
				Required = productCustomFieldPost.Required,
				HintText = productCustomFieldPost.HintText
			};

			// Items are split by Id. Those with an Id are attached to
			// productField.ProductFieldItems as existing items with their new Index and Title, and
			// those without an Id go in the second argument to be created. For example, posting
			// items with Id 7 and with a null Id sends item 7 on the entity and one new item in
			// the list.
			if (productCustomFieldPost.Items.Any()) {
				foreach (var item in productCustomFieldPost.Items.Where(wh => wh.Id != null).Select(sl => {
					return new ProductFieldItem {
						Id = sl.Id.Value,
						Index = sl.Index,
						Title = sl.Title
					};
				}).ToList()) {
					productField.ProductFieldItems.Add(item);
				}
			}
			_productService.ProductFieldSaveSettings(productField, productCustomFieldPost.Items.Where(wh => wh.Id == null).Select(item => {
				return new ProductFieldItem {
					Index = item.Index,
					Title = item.Title
				};
			}).ToList());
			return Ok();
		}


		/// <summary>
		/// Set new order to the product custom field.
		/// </summary>
		/// <param name="customFieldIds">The list od ids.</param>
		/// <response code="200">Return HttpStatus.OK.</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[HttpPost]
		public IHttpActionResult SetProductCustomFieldsOrder(int id, List<int> customFieldIds) {
			//POLITICA: Checking roles

			if (!GetUser().IsAdministrator) {
				return BadRequest("Insufficient rights.");
			}

			// A missing or empty list is rejected before any lookups.
			if (customFieldIds == null || !customFieldIds.Any()) {
				return BadRequest("The collection with custom field ids is empty.");
			}

			// A deferred query over the product's fields; it only runs when counted below.
			var result = _productService.ProductFieldsQueryable().Where(w => w.ProductId == id);


			// Each id must exist as a field, and the first unknown id is reported.
			foreach (var customFieldId in customFieldIds) {
				if (_productService.GetProductField(customFieldId) == null) {
					return BadRequest(string.Format("The id:{0} doesn't exist.", customFieldId));
				}
			}

			// The list length must equal the product's field count. For example, a product with
			// fields 3, 4 and 5 accepts [5, 3, 4] but rejects [3, 4]. The list order is passed
			// unchanged to ProductFieldChangePositions.
			if (customFieldIds.Count != result.Count()) {
				return BadRequest("You must sell whole collection of custom field ids");
			}

			_productService.ProductFieldChangePositions(customFieldIds);

			return Ok();
		}


		/// <summary>
		/// Delete product custom field.
		/// </summary>
		/// <param name="id">Product custom field id.</param>
		/// <response code="200">Return HttpStatus.OK</response>
		/// <response code="400">Error message.</response>
		/// <response code="401">Error message.</response>
		[HttpPost]
		public IHttpActionResult DeleteProductCustomField(int id) {
			//POLITICA: Checking roles
			if (!GetUser().IsAdministrator) {
				return BadRequest("Insufficient rights.");
			}

			// As with the other deletes, 200 follows the service call without an existence check
			// here.
			_productService.ProductFieldDelete(id);
			return Ok();
		}
		#endregion
	}
}
