/*
 * Returns the users linked to a customer as a paged collection of rows, each with a user key, full
 * name and two flags about access to other users' tickets.
 */
namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetCustomerUsers result
    /// </summary>
    public partial class GetCustomerUsersResult
    {
        public PagedData<CustomerUserRow> CustomerUserRows { get; set; }

        public class CustomerUserRow
        {
            public string UserProviderKey { get; set; }
            public string UserFullName { get; set; }
            public bool CanAccessOthersTickets { get; set; }
            public bool CanManageOthersTickets { get; set; }

        }

    }
}
