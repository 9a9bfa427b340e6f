/*
 * Wraps one paged collection of GetProductItemResult product items.
 */
namespace RequestorApiDataStructures.Results
{
    public partial class GetProductItemsResult
    {

        public PagedData<GetProductItemResult> PagedProductItems { get; set; }

    }
}
