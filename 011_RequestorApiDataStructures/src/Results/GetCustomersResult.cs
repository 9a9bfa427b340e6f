/*
 * Returns customers as a paged collection of summary rows. Each row carries id, name, location,
 * disabled flag and an optional last-update UTC time, plus the same custom field data, group and
 * tag lists used by GetCustomerResult.
 */
using RequestorApiDataStructures.DataStructures;
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetCustomers endpoint
    /// </summary>
    public partial class GetCustomersResult
    {
        public PagedData<CustomerRow> PagedCustomers { get; set; }

        public class CustomerRow
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Location { get; set; }
            public bool Disabled { get; set; }
            public List<CustomerCustomFieldData> FieldData { get; set; }
            public DateTime? LastUpdatedUtc { get; set; }
            public List<CustomerGroupData> CustomerGroups { get; set; }
            public List<TagData> Tags { get; set; }
        }


    }

}
