/*
 * Describes a product item under a product: description, owner user key, optional customer,
 * disabled flag and a list of field values. UpdateProductItemToProductPost reuses all of it by
 * inheritance.
 */
using RequestorApiDataStructures.DataStructures;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
    public class AddProductItemToProductPost
    {
        public int ProductId { get; set; }
        public string Description { get; set; }
        public string UserProviderKey { get; set; }
        public int? CustomerId { get; set; }
        public bool IsDisabled { get; set; }

        public List<ProductItemFieldData> ProductItemFieldData { get; set; }
    }
}
