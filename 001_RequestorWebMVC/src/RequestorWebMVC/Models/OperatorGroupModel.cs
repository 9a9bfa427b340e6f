using Requestor.Domain.Model.Entities;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// An operator group as its New and Edit forms show and post it; Tab names the Edit page's open
    /// tab.
    /// </summary>
    public class OperatorGroupModel
    {
        public OperatorGroupModel()
        {
        }

        public OperatorGroupModel(OperatorGroup operatorGroup, string tab)
        {
            Id = operatorGroup.Id;
            Name = operatorGroup.Name;
            Description = operatorGroup.Description;
            Color = operatorGroup.Color;
            if (!string.IsNullOrEmpty(tab))
            {
                Tab = tab;
            }
        }

        public int Id { get; set; }

        [Required]
        [StringLength(256)]
        public string Name { get; set; }

        public string Description { get; set; }

        public string Color { get; set; } = "#FF9900";

        public string AdUserGroupId { get; set; }

        public string Tab = "Form";
    }

    /// <summary>
    /// The Index page of the operator groups; hasActiveDirectory shows the directory group column.
    /// </summary>
    public class OperatorGroupsModel
    {
        public bool hasActiveDirectory { get; set; }
    }
}
