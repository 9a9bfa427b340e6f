/*
 * Lists services, each with its id, name, description and department. Department is a nested class
 * of this result rather than a shared type, and it carries only an id, a name and a description.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    public class GetServicesListResult
    {
        public class ServiceItem
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            public Department Department { get; set; }
        }

        public class Department
        {
            public int Id { get; set; }
            public string Name { get; set; }

            public string Description { get; set; }
        }

        public List<ServiceItem> Services { get; set; }
    }
}
