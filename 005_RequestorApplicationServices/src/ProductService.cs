/*
 * Manages products, their categories, the custom fields that describe them, and the product items
 * assigned to users or customers. It works through repositories that share one unit of work. Each
 * changing method loads or builds entities through a repository, changes them, and then calls
 * SaveChanges on the shared unit of work. Where a change affects what a user holds, the method
 * saves first and then calls MembershipR.RefreshUserByUserProviderKey for the affected user keys.
 * A field's order within its product is kept in its Index property, which the field methods shift
 * or renumber. Dropdown fields keep their options as ProductFieldItem rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class ProductService : IProductService
    {
        private readonly IProductRepository _productRepository;
        private readonly IProductCategoryRepository _productCategoryRepository;
        private readonly IProductItemRepository _productItemRepository;
        private readonly IProductFieldRepository _productFieldRepository;
        private readonly IProductFieldItemRepository _productFieldItemRepository;
        private readonly IProductFieldDataRepository _productFieldDataRepository;
        /// <summary>
        /// Every method here makes its changes through the repositories above and then calls
        /// SaveChanges on this object to persist them.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public ProductService(IProductItemRepository productItemRepository, IProductRepository productRepository,
            IProductCategoryRepository productCategoryRepository, IProductFieldRepository productFieldRepository, IProductFieldItemRepository productFieldItemRepository,
            IProductFieldDataRepository productFieldDataRepository,
            IUnitOfWork unitOfWork)
        {
            _productFieldItemRepository = productFieldItemRepository;
            _productFieldDataRepository = productFieldDataRepository;
            _productCategoryRepository = productCategoryRepository;
            _productFieldRepository = productFieldRepository;
            _productItemRepository = productItemRepository;
            _productRepository = productRepository;

            _unitOfWork = unitOfWork;
        }

        /// <param name="productIds">List of products to be included with this category</param>
        public void CreateProductCategory(string name, string color, string description, List<int> productIds)
        {
            // A null productIds gives a category with no products. Ids that match no product are
            // skipped by the query, and a repeated id still adds its product only once because
            // matching is done per product.
            var productCategory = new ProductCategory { Color = color, Description = description, Name = name };
            if (productIds != null)
            {
                var products = _productRepository.Query().Where(w => productIds.Contains(w.Id)).ToList();
                foreach (Product product in products)
                {
                    productCategory.Products.Add(product);
                }
            }
            _productCategoryRepository.Insert(productCategory);
            _unitOfWork.SaveChanges();
        }

        public void DeleteProductCategory(int id)
        {
            // Each product's ProductCategoryId is cleared before the delete, so the products stay
            // in place without a category.
            var productCategory = _productCategoryRepository.Get(id);
            foreach (var product in productCategory.Products)
            {
                product.ProductCategoryId = null;
            }

            _productCategoryRepository.Delete(productCategory);
            _unitOfWork.SaveChanges();
        }

        public void EditProductCategory(int id, string name, string color, string description)
        {
            var productCategory = _productCategoryRepository.Get(id);
            // An unknown id makes the call do nothing.
            if (productCategory != null)
            {
                productCategory.Name = name;
                productCategory.Description = description;
                productCategory.Color = color;

                _productCategoryRepository.Update(productCategory);

                _unitOfWork.SaveChanges();
            }
        }

        public ProductCategoryEditResult GetProductCategory(int id)
        {
            var productCategory = _productCategoryRepository.Get(id);
            return new ProductCategoryEditResult()
            {
                Name = productCategory.Name,
                Color = productCategory.Color,
                Description = productCategory.Description,
                Id = productCategory.Id,
                ProductsCount = _productRepository.Query().Count(w => w.ProductCategoryId == id),
            };
        }

        public IQueryable<ProductCategory> ProductCategoriesQueryable()
        {
            return _productCategoryRepository.Query();
        }

        public IQueryable<Product> ProductsQueryable()
        {
            return _productRepository.Query();
        }

        public int CreateProduct(string name, string code, string description, int? productCategoryId, string fontIcon, bool active, string color, Image image, ImageFormat imageFormat)
        {
            // The active flag is stored inverted: active true gives IsDisabled false.
            var product = new Product { Description = description, Name = name, IsDisabled = !active, Code = code, FontIcon = fontIcon, Color = color, ProductCategoryId = productCategoryId, };

            // Every new product starts with two built-in fields: Category at index 0, required,
            // and Description at index 1, optional. Custom fields are later placed around them by index.
            product.ProductFields.Add(new ProductField
            {
                FieldType = ProductFieldTypeEnum.Category,
                Index = 0,
                Required = true,
                ShowInSelect = true
            });

            product.ProductFields.Add(new ProductField
            {
                FieldType = ProductFieldTypeEnum.Description,
                Index = 1,
                Required = false,
                ShowInSelect = true
            });

            // Without an image the product has no picture; otherwise the image is stored as bytes
            // in the given format.
            if (image != null)
            {
                product.Image = ImageUtils.ConvertImageToByteArray(image, imageFormat);
            }
            _productRepository.Insert(product);
            _unitOfWork.SaveChanges();

            // Id is read after SaveChanges, once the store has assigned it.
            return product.Id;
        }

        public Product GetProduct(int id)
        {
            return _productRepository.Get(id);
        }

        public void SaveProduct(int id, string name, string code, string description, int? selectedCategory, string fontIcon, bool active, string color, bool deleteIcon, Image image, ImageFormat imageFormat)
        {
            // An unknown id makes the call do nothing. Otherwise every editable property is
            // overwritten, and a null selectedCategory removes the category.
            var product = _productRepository.Get(id);
            if (product != null)
            {
                product.Name = name;
                product.Code = code;
                product.Color = color;
                product.IsDisabled = !active;
                product.Description = description;
                product.FontIcon = fontIcon;

                product.ProductCategoryId = selectedCategory;

                // deleteIcon is applied before the new image, so passing both a true deleteIcon
                // and an image ends with the new image stored.
                if (deleteIcon)
                {
                    product.Image = null;
                }
                if (image != null)
                {
                    product.Image = ImageUtils.ConvertImageToByteArray(image, imageFormat);
                }
                _unitOfWork.SaveChanges();
                // Only items held by users (no CustomerId) are considered. Distinct makes each
                // user key refresh once even when the user holds several items of this product.
                // The query runs after the save, so refreshes see the new values.
                var usersKeysInProduct = _productItemRepository.Query().Where(w => w.ProductId == id && w.CustomerId == null).Select(s => s.UserProviderKey).Distinct();
                foreach (string providerKey in usersKeysInProduct)
                {
                    MembershipR.RefreshUserByUserProviderKey(providerKey);
                }
            }
        }

        public int AddProductItemToProduct(ProductItem productItem, string creatorProviderKey)
        {
            // The creator key and UTC creation time are set here, replacing whatever the caller
            // put in them.
            productItem.CreatedByUserProviderKey = creatorProviderKey;
            productItem.CreatedUtc = DateTime.UtcNow;

            _productItemRepository.Insert(productItem);
            _unitOfWork.SaveChanges();

            // Runs after the save, so the refresh reads the new item, and is skipped for customer
            // items with no user key.
            if (!string.IsNullOrEmpty(productItem.UserProviderKey))
            {
                MembershipR.RefreshUserByUserProviderKey(productItem.UserProviderKey);
            }

            return productItem.Id;
        }

        public void EditProductItem(ProductItem productItem, string creatorProviderKey)
        {
            // Loads the stored item by the incoming item's Id and copies values onto it. The only
            // part of the incoming object that gets attached is field data with no stored match.
            var product = _productItemRepository.Get(productItem.Id);
            if (product != null)
            {
                product.LastUpdatedByUserProviderKey = creatorProviderKey;
                product.LastUpdatedUtc = DateTime.UtcNow;
                product.Description = productItem.Description;
                product.UserProviderKey = productItem.UserProviderKey;
                product.CustomerId = productItem.CustomerId;
                product.IsDisabled = productItem.IsDisabled;
                // Field data is matched by ProductFieldId. A match has its values overwritten, an
                // unmatched entry is added as new, and stored entries missing from the incoming
                // list are left untouched. Example: stored data for fields 4 and 5 and incoming
                // data for 5 and 6 leave 4 unchanged, update 5 and add 6.
                foreach (ProductFieldData data in productItem.ProductFieldData)
                {
                    var fieldData = product.ProductFieldData.FirstOrDefault(fr => fr.ProductFieldId == data.ProductFieldId);
                    if (fieldData == null)
                    {
                        product.ProductFieldData.Add(data);
                    }
                    else
                    {
                        // All value columns are copied whatever the field type, so the unused
                        // columns take the incoming values too.
                        fieldData.CheckBoxValue = data.CheckBoxValue;
                        fieldData.DateValue = data.DateValue;
                        fieldData.DoubleValue = data.DoubleValue;
                        fieldData.TextBoxValue = data.TextBoxValue;
                        fieldData.LongValue = data.LongValue;
                        fieldData.ProductFieldItemId = data.ProductFieldItemId;
                    }
                }
                _unitOfWork.SaveChanges();
            }
        }

        public void DeleteProductItem(int id)
        {
            var product = _productItemRepository.Get(id);
            if (product != null)
            {
                // Customer items carry no user key and get no refresh. The refresh call is made
                // before the item and its dependent rows are removed and saved.
                if (!string.IsNullOrEmpty(product.UserProviderKey))
                {
                    MembershipR.RefreshUserByUserProviderKey(product.UserProviderKey);
                }
                // Dependent rows are removed before the item itself, and one SaveChanges commits
                // both.
                _productItemRepository.DeleteDependencies(product);
                _productItemRepository.Delete(product);
                _unitOfWork.SaveChanges();
            }
        }

        public IQueryable<ProductItem> ProductItemsQueryable()
        {
            return _productItemRepository.Query();
        }

        public IQueryable<ProductItem> ActiveProductItemsQueryable()
        {
            // An item counts as active only when both it and its parent product are enabled.
            return _productItemRepository.Query().Where(w => w.IsDisabled == false && w.Product.IsDisabled == false);
        }

        public void DeleteProduct(int id)
        {
            // Deletes by id without refreshing any user, unlike SetProductActive and SaveProduct.
            _productRepository.Delete(id);

            _unitOfWork.SaveChanges();
        }

        public byte[] GetProductPhoto(int id, out ImageFormat imageFormat)
        {
            var icon = _productRepository.Get(id)?.Image;
            // imageFormat is always reported as Jpeg. An unknown id and a product without an image
            // both return null.
            imageFormat = ImageFormat.Jpeg;
            if (icon != null)
            {
                return icon;
            }
            return null;
        }

        public void SetProductActive(int id, bool active)
        {
            var product = _productRepository.Get(id);
            if (product != null)
            {
                // Inverted as in CreateProduct.
                product.IsDisabled = !active;
                _unitOfWork.SaveChanges();
                // Same refresh as SaveProduct: each distinct user key holding an item of this
                // product, looked up after the save.
                var userKeysInProduct = _productItemRepository.Query().Where(w => w.ProductId == id && w.CustomerId == null).Select(s => s.UserProviderKey).Distinct();
                foreach (string providerKey in userKeysInProduct)
                {
                    MembershipR.RefreshUserByUserProviderKey(providerKey);
                }
            }
        }

        public void SetProductItemActive(int id, bool active)
        {
            var productItem = _productItemRepository.Get(id);
            if (productItem != null)
            {
                productItem.IsDisabled = !active;
                _unitOfWork.SaveChanges();
                // Customer items carry no user key, so they are saved without a refresh.
                if (!string.IsNullOrEmpty(productItem.UserProviderKey))
                {
                    MembershipR.RefreshUserByUserProviderKey(productItem.UserProviderKey);
                }
            }
        }

        public void RemoveCateogoryFromProduct(int productId)
        {
            var product = _productRepository.Get(productId);
            if (product != null)
            {
                product.ProductCategoryId = null;
                _unitOfWork.SaveChanges();
            }
        }

        public void AddProductToCategory(int productCategoryId, int productId)
        {
            var product = _productRepository.Get(productId);
            if (product != null)
            {
                // The category id is stored as given, without checking that the category exists.
                product.ProductCategoryId = productCategoryId;
                _unitOfWork.SaveChanges();
            }
        }

        public ProductItem GetProductItem(int id)
        {
            return _productItemRepository.Get(id);
        }

        public ProductItemWithData GetProductItemWithData(int id)
        {
            // Eager-loads the field data with their fields and options, the product with its field
            // definitions, and the customer. It then projects the item together with its field
            // data ordered by the option's Index.
            var productItem = _productItemRepository.Query().Include(c => c.ProductFieldData.Select(s => s.ProductFieldItem)).Include(c => c.ProductFieldData.Select(s => s.ProductField)).
                Include(c => c.Product.ProductFields).Include(c => c.Customer).Include(c => c.Product).Where(w => w.Id == id).Select(s => new ProductItemWithData
                {
                    ProductItem = s,
                    ProductFieldData = s.ProductFieldData.OrderBy(o => o.ProductFieldItem.Index).ToList()
                });

            // Returns null when no item has the id.
            return productItem.FirstOrDefault();
        }

        public IQueryable<ProductItemWithData> ProductItemWithDataQueryable()
        {
            // A lighter form of GetProductItemWithData: only the options are included, and the
            // query is returned unexecuted so callers can filter it.
            var productItem = _productItemRepository.Query().Include(c => c.ProductFieldData.Select(s => s.ProductFieldItem)).Select(s => new ProductItemWithData
            {
                ProductItem = s,
                ProductFieldData = s.ProductFieldData.OrderBy(o => o.ProductFieldItem.Index).ToList()
            });

            return productItem;
        }

        public void CloneProduct(int id)
        {
            var product = _productRepository.Get(id);
            if (product != null)
            {
                // The copy keeps every product setting, including the disabled state, image and
                // category. Its name gets the localized copy text appended in brackets, e.g.
                // Printer becomes Printer (Copy) when Localization.Copy is Copy.
                var newProduct = new Product
                {
                    Code = product.Code,
                    Color = product.Color,
                    Description = product.Description,
                    FontIcon = product.FontIcon,
                    Image = product.Image,
                    IsDisabled = product.IsDisabled,
                    Name = product.Name + " (" + Localization.Copy + ")",
                    ProductCategoryId = product.ProductCategoryId
                };

                // Each field is recreated as a new ProductField with the same settings and Index.
                // The fields' option items and the product items are not carried over.
                foreach (var field in product.ProductFields.ToList())
                {
                    newProduct.ProductFields.Add(new ProductField
                    {
                        CustomFieldTitle = field.CustomFieldTitle,
                        CustomFieldType = field.CustomFieldType,
                        Description = field.Description,
                        DoNotShowInTicket = field.DoNotShowInTicket,
                        FieldType = field.FieldType,
                        HintText = field.HintText,
                        Index = field.Index,
                        MaxLength = field.MaxLength,
                        MinLength = field.MinLength,
                        PleaseSelect = field.PleaseSelect,
                        Required = field.Required,
                        ShowInSelect = field.ShowInSelect
                    });
                }

                _productRepository.Insert(newProduct);
                _unitOfWork.SaveChanges();
            }
        }

        public IQueryable<ProductWithCount> ProductsQueryableWithCount()
        {
            // Counts are computed per product inside the query: items without a CustomerId count
            // as users, and items with one count as customers.
            return _productRepository.Query().Select(s => new ProductWithCount
            {
                Product = s,
                Name = s.Name,
                Id = s.Id,
                Code = s.Code,
                Color = s.Color,
                FontIcon = s.FontIcon,
                HasImage = s.Image != null,
                IsActive = !s.IsDisabled,
                NumberOfUsers = s.ProductItems.Count(c => c.CustomerId == null),
                NumberOfCustomers = s.ProductItems.Count(c => c.CustomerId != null)
            });
        }

        public IQueryable<ProductField> ProductFieldsQueryable()
        {
            return _productFieldRepository.Query();
        }

        public int ProductFieldAddType(int productId, CustomFieldTypeEnum type, int index, string title)
        {
            // Makes room first by moving every field of the product at or above index up by one;
            // the new custom field then takes index. Example: with fields at 0, 1 and 2 and index
            // 1, field 0 stays, 1 moves to 2, 2 moves to 3, and the new field sits at 1.
            IncreaseIndexUpperThan(productId, index);

            var productFieldType = new ProductField
            {
                CustomFieldTitle = title,
                CustomFieldType = type,
                FieldType = ProductFieldTypeEnum.Custom,
                Index = index,
                ProductId = productId
            };
            _productFieldRepository.Insert(productFieldType);
            _unitOfWork.SaveChanges();
            // The Id is available because SaveChanges has run.
            return productFieldType.Id;
        }

        public ProductField GetProductField(int id)
        {
            return _productFieldRepository.Get(id);
        }

        public void ProductFieldDelete(int id)
        {
            var productField = _productFieldRepository.Get(id);
            if (productField != null)
            {
                // Only Custom fields can be deleted. For the built-in Category and Description
                // fields the call returns without changes.
                if (productField.FieldType != ProductFieldTypeEnum.Custom)
                {
                    return;
                }
                _productFieldRepository.DeleteDependencies(productField);
                _productFieldRepository.Delete(productField);
                _unitOfWork.SaveChanges();
            }
        }

        public void ProductFieldChangePositions(List<int> ids)
        {
            // ids lists field ids in their new order, and each field gets its position as Index.
            // For example, [7, 3, 9] sets field 7 to 0, field 3 to 1 and field 9 to 2. Fields of
            // the product that are not listed keep their old Index.
            int index = 0;
            foreach (int productFieldId in ids)
            {
                var productField = _productFieldRepository.Get(productFieldId);
                productField.Index = index;
                _productFieldRepository.Update(productField);
                index++;
            }
            _unitOfWork.SaveChanges();
        }

        public void ProductFieldSaveSettings(ProductField product, List<ProductFieldItem> news)
        {
            // The product argument carries the submitted field settings and options, and news
            // holds options to create; the stored field is loaded by the submitted Id.
            var productField = _productFieldRepository.Get(product.Id);
            if (productField != null)
            {
                // The Category field is forced to be required, shown in select and shown in the
                // ticket, whatever was submitted. These values are written onto the incoming
                // object before it is copied.
                if (productField.FieldType == ProductFieldTypeEnum.Category)
                {
                    product.ShowInSelect = true;
                    product.DoNotShowInTicket = false;
                    product.Required = true;
                }

                productField.ShowInSelect = product.ShowInSelect;
                productField.Description = product.Description;
                productField.HintText = product.HintText;
                productField.Required = product.Required;
                productField.DoNotShowInTicket = product.DoNotShowInTicket;
                productField.MinLength = product.MinLength;
                productField.MaxLength = product.MaxLength;
                productField.CustomFieldTitle = product.CustomFieldTitle;

                productField.PleaseSelect = product.PleaseSelect;
                // Option lists are only touched for DropDown fields; other types save just the
                // settings below, and news is ignored for them.
                switch (productField.CustomFieldType)
                {
                    case CustomFieldTypeEnum.DropDown:
                        // Submitted options with a stored match get their Index and Title updated;
                        // ids with no stored option are skipped.
                        foreach (ProductFieldItem item in product.ProductFieldItems)
                        {
                            var productFieldItem = _productFieldItemRepository.Get(item.Id);
                            if (productFieldItem != null)
                            {
                                productFieldItem.Index = item.Index;
                                productFieldItem.Title = item.Title;
                                _productFieldItemRepository.Update(productFieldItem);
                            }
                        }

                        //List of removed
                        var removed = productField.ProductFieldItems.Select(x => x.Id).Except(product.ProductFieldItems.Select(x => x.Id)).ToList();
                        // Example: stored options 1, 2, 3 and submitted 1, 3 give removed = [2].
                        // Field data that selected a removed option is deleted before the option,
                        // so no data is left pointing at it.
                        foreach (int productFieldItemId in removed)
                        {
                            var productFieldData = _productFieldRepository.Query().SelectMany(sl => sl.ProductFieldData).
                                Where(wh => wh.ProductFieldItemId == productFieldItemId).ToList();
                            foreach (var data in productFieldData)
                            {
                                _productFieldDataRepository.Delete(data);
                            }

                            _productFieldItemRepository.Delete(productFieldItemId);
                        }

                        // New options get the field's id and their own Index and Title; any Id
                        // they carry is not used.
                        foreach (ProductFieldItem newValue in news)
                        {
                            _productFieldItemRepository.Insert(new ProductFieldItem { Index = newValue.Index, Title = newValue.Title, ProductFieldId = product.Id });
                        }

                        // The option changes are saved here, before the field update below, which
                        // saves again.
                        _unitOfWork.SaveChanges();
                        break;
                }

                _productFieldRepository.Update(productField);
                _unitOfWork.SaveChanges();
            }
        }

        public IQueryable<ProductField> ProductFieldsQueryable(int productId)
        {
            return _productFieldRepository.Query().Where(w => w.ProductId == productId);
        }

        public ProductFieldData GetProductFieldData(int productItemId, int productFieldId)
        {
            // Returns null when the item has no data for that field.
            return _productFieldDataRepository.Query().FirstOrDefault(f => f.ProductFieldId == productFieldId && f.ProductItemId == productItemId);
        }

        public ProductFieldItem GetProductFieldItem(int productFieldItemId)
        {
            return _productFieldItemRepository.Get(productFieldItemId);
        }

        public List<NumberOfUsersAndCustomersInProductRow> NumberOfUsersAndCustomersInProduct(List<int> ids)
        {
            var query = _productItemRepository.Query();
            // A null or empty ids counts every product; otherwise only the listed ones are
            // counted. Products with no items produce no row, because grouping starts from items.
            if (ids != null && ids.Any())
            {
                query = query.Where(w => ids.Contains(w.ProductId));
            }
            // Grouping by both id and name lets each row carry the product name without a further
            // lookup.
            return query.GroupBy(g => new { g.ProductId, g.Product.Name }).Select(s => new NumberOfUsersAndCustomersInProductRow
            {
                ProductName = s.Key.Name,
                ProductId = s.Key.ProductId,
                NumberOfUsers = s.Count(c => c.CustomerId == null),
                NumberOfCustomers = s.Count(c => c.CustomerId != null)
            }).ToList();
        }

        public List<NumberOfUsersAndCustomersInCategoryRow> NumberOfUsersAndCustomersInCategory(List<int?> ids)
        {
            var query = _productItemRepository.Query();
            if (ids != null && ids.Any())
            {
                // Same counting, grouped by category. Products with no category form one group
                // with a null ProductCategoryId, and passing null in ids selects that group.
                query = query.Where(w => ids.Contains(w.Product.ProductCategoryId));
            }
            return query.GroupBy(g => new { g.Product.ProductCategoryId, g.Product.ProductCategory.Name }).Select(s => new NumberOfUsersAndCustomersInCategoryRow
            {
                ProductCategoryName = s.Key.Name,
                ProductCategoryId = s.Key.ProductCategoryId,
                NumberOfUsers = s.Count(c => c.CustomerId == null),
                NumberOfCustomers = s.Count(c => c.CustomerId != null)
            }).ToList();
        }

        private void IncreaseIndexUpperThan(int productId, int index)
        {
            // Matches Index >= index, so the field currently at index moves too. The shift is
            // committed by its own SaveChanges before the caller inserts the new field.
            var productFields = _productFieldRepository.Query().Where(wh => wh.Index >= index && wh.ProductId == productId).ToList();
            foreach (var field in productFields)
            {
                field.Index++;
                _productFieldRepository.Update(field);
            }
            _unitOfWork.SaveChanges();
        }
    }
}
