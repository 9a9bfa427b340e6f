/*
 * Supplies the choices for a workflow push: a list of users, each with provider key, full name and
 * user name, and a list of services, each with id, name and description.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Workflow push parameters realm / users and services
    /// </summary>
    public partial class GetWorkflowPushParametersResult
    {


        public List<UserItem> Users { get; set; }

        public List<ServiceItem> Services { get; set; }



        public class UserItem
        {
            public string UserProviderKey { get; set; }
            public string Fullname { get; set; }
            public string UserName { get; set; }

        }

        public class ServiceItem
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }

        }

    }

}
