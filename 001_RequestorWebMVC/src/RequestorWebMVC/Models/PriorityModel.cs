using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// A priority scheme as the New and Edit forms post it: its values, the urgency and impact
    /// axes with the matrix between them, and the conditions under which the scheme applies.
    /// </summary>
    public class PriorityModel
    {
        [Required]
        public string Name { get; set; }

        public string Description { get; set; }

        public bool Disabled { get; set; }

        public PriorityTypeEnum PriorityType { get; set; }

        public PriorityConditionsModel Conditions { get; set; }

        public List<PriorityValueModel> PriorityValues { get; set; }

        public List<PriorityUrgencyModel> PriorityUrgencies { get; set; }

        public List<PriorityImpactModel> PriorityImpacts { get; set; }

        public List<PriorityMatrixModel> PriorityMatrix { get; set; }

        public PriorityModel()
        {
            Conditions = new PriorityConditionsModel();
            PriorityValues = new List<PriorityValueModel>();
            PriorityUrgencies = new List<PriorityUrgencyModel>();
            PriorityImpacts = new List<PriorityImpactModel>();
            PriorityMatrix = new List<PriorityMatrixModel>();
        }
    }
}
