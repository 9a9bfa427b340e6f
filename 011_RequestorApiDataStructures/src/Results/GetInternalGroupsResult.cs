/*
 * Returns internal groups, each with id, name and description, as a paged collection held in the
 * property named PagedEvents.
 */
namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for GetInternalGroups endpoint
    /// </summary>
    public partial class GetInternalGroupsResult
    {

        public PagedData<InternalGroupRow> PagedEvents { get; set; }


        public class InternalGroupRow
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
        }


    }

}
