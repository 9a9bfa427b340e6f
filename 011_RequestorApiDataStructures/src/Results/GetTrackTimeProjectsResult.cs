/*
 * Wraps one paged collection of GetTrackTimeProjectResult items for track-time project listings.
 */
namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetTrackTimeProjects result
    /// </summary>
    public partial class GetTrackTimeProjectsResult
    {

        public PagedData<GetTrackTimeProjectResult> PagedTrackTimeProjects { get; set; }

    }

  
}
