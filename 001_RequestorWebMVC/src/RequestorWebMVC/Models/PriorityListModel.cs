using Requestor.Domain.Model.Entities;
using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// The priority schemes the Index page lists, each with its conditions ready to show.
    /// </summary>
    public class PriorityListModel
    {
        public List<PriorityAndConditionModel> Priorities { get; set; }

        public class PriorityAndConditionModel
        {
            public Priority Priority { get; set; }

            public PriorityConditionsModel PriorityConditions { get; set; }
        }
    }
}
