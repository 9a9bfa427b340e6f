/*
 * Wraps one paged collection of GetActivityResult items for activity listings.
 */
namespace RequestorApiDataStructures.Results
{
    public class GetActivitiesResult
    {

        public PagedData<GetActivityResult> PagedActivites { get; set; }

    }

  
}
