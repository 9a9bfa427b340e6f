/*
 * Returns operator groups, each with id, name and description, as a paged collection held in the
 * property named PagedEvents.
 */
namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for GetOperatorGroups endpoint
    /// </summary>
    public partial class GetOperatorGroupsResult
    {

        public PagedData<OperatorGroupRow> PagedEvents { get; set; }


        public class OperatorGroupRow
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
        }
    }

}
