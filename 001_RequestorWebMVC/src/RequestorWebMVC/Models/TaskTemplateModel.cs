using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One task of a task template set as the editor shows and posts it. Owner and Assigned hold a
    /// user provider key or the name of a TicketActionSpecialValueEnum member.
    /// </summary>
    public class TaskTemplateModel
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string Owner { get; set; }
        public TicketActionSpecialValueEnum? OwnerSpecialValue { get; set; }
        public string Assigned { get; set; }
        public TicketActionSpecialValueEnum? AssignedSpecialValue { get; set; }
        /// <summary>Number of days to the task's deadline.</summary>
        public int? Term { get; set; }
        public int Priority { get; set; }
        public string PriorityName { get; set; }
    }
}
