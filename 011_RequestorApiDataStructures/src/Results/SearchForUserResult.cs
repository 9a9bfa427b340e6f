/*
 * Returns found users as a paged collection of rows, each with a provider key, full name, email, a
 * customer name with a nullable customer id, and a Customers list of UserCustomerData.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// SearchForUser result
    /// </summary>
    public partial class SearchForUserResult
    {

        public PagedData<UserRow> PagedUsers { get; set; }




        public partial class UserRow
        {
            public string UserProviderKey { get; set; }
            public string FullName { get; set; }
            public string Email { get; set; }
            public string Customer { get; set; }
            public int? CustomerId { get; set; }
            public List<RequestorApiDataStructures.DataStructures.UserCustomerData> Customers { get; set; }
        }
    }

}
