/*
 * Wraps one paged collection of GetProductResult items for product listings.
 */
namespace RequestorApiDataStructures.Results
{
    public class GetProductsResult
    {
        public PagedData<GetProductResult> PagedProducts { get; set; }
    }

 
}
