/*
 * Declares products, their categories, items, custom fields and field data. Products are created
 * and saved from scalar arguments plus a System.Drawing image, and CreateProduct returns an int;
 * product items are written as entities together with the creator's provider key. Many reads are
 * exposed as IQueryables, including variants that carry counts or extra data, so callers can
 * filter further.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IProductService
    {
        IQueryable<ProductCategory> ProductCategoriesQueryable();

        void CreateProductCategory(string name, string color, string description, List<int> productIds);

        ProductCategoryEditResult GetProductCategory(int id);

        void EditProductCategory(int id, string name, string color, string description);

        void DeleteProductCategory(int id);

        IQueryable<Product> ProductsQueryable();

        int CreateProduct(string name, string code, string description, int? productCategoryId, string fontIcon, bool active, string color, Image image, ImageFormat imageFormat);

        Product GetProduct(int id);

        /// <summary>
        /// Takes the product id and a deleteIcon flag in addition to the values CreateProduct
        /// accepts.
        /// </summary>
        void SaveProduct(int id, string name, string code, string description, int? selectedCategory, string fontIcon, bool active, string color, bool deleteIcon, Image image, ImageFormat png);

        int AddProductItemToProduct(ProductItem productItem, string creatorProviderKey);

        void DeleteProductItem(int id);

        IQueryable<ProductItem> ProductItemsQueryable();

        IQueryable<ProductItem> ActiveProductItemsQueryable();

        void DeleteProduct(int id);

        /// <summary>
        /// Returns raw bytes and reports their ImageFormat through the out parameter.
        /// </summary>
        byte[] GetProductPhoto(int id, out ImageFormat imageFormat);

        void SetProductActive(int id, bool active);

        void RemoveCateogoryFromProduct(int productId);

        void AddProductToCategory(int productCategoryId, int productId);
        ProductItem GetProductItem(int id);

        void EditProductItem(ProductItem productItem, string creatorProviderKey);

        ProductItemWithData GetProductItemWithData(int id);

        IQueryable<ProductItemWithData> ProductItemWithDataQueryable();

        void CloneProduct(int id);

        IQueryable<ProductWithCount> ProductsQueryableWithCount();

        void SetProductItemActive(int id, bool active);

        IQueryable<ProductField> ProductFieldsQueryable();

        /// <summary>
        /// Adds a field of a given CustomFieldTypeEnum at an index with a title, and returns an
        /// int.
        /// </summary>
        int ProductFieldAddType(int productId, CustomFieldTypeEnum type, int index, string title);

        ProductField GetProductField(int id);

        void ProductFieldDelete(int id);

        /// <summary>
        /// Takes the field ids as one list.
        /// </summary>
        void ProductFieldChangePositions(List<int> ids);

        /// <summary>
        /// Takes the field entity together with a list of ProductFieldItem values.
        /// </summary>
        void ProductFieldSaveSettings(ProductField product, List<ProductFieldItem> news);
        /// <summary>
        /// Overload of ProductFieldsQueryable that narrows by productId.
        /// </summary>
        IQueryable<ProductField> ProductFieldsQueryable(int productId);
        ProductFieldData GetProductFieldData(int productItemId, int productFieldId);
        ProductFieldItem GetProductFieldItem(int productFieldItemId);


        /// <summary>
        /// Both count methods take id lists; the category version takes List&lt;int?&gt;, so the
        /// type allows null entries.
        /// </summary>
        List<NumberOfUsersAndCustomersInProductRow> NumberOfUsersAndCustomersInProduct(List<int> ids);

        List<NumberOfUsersAndCustomersInCategoryRow> NumberOfUsersAndCustomersInCategory(List<int?> ids);
    }
}
