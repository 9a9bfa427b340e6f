/*
 * Wraps one paged collection of TagData items for tag listings.
 */
using RequestorApiDataStructures.DataStructures;

namespace RequestorApiDataStructures.Results
{
    public class GetTagsResult
    {
        public PagedData<TagData> PagedTags { get; set; }
    }
}
