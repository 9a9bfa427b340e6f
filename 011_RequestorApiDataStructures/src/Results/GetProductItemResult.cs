/*
 * Describes one product item: id, owning user key, optional customer id, description, disabled
 * flag and a list of ProductItemFieldData values.
 */
using System.Collections.Generic;
using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    public class GetProductItemResult
    {
        public int Id { get; set; }
        public string UserProviderKey { get; set; }
        public int? CustomerId { get; set; }
        public string Description { get; set; }
        public bool IsDisabled { get; set; }

        public List<ProductItemFieldData> Data { get; set; }
 
    }
}
