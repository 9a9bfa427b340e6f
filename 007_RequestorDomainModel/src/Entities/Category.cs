/*
 * A named, ordered category with disable and selection flags, plus switches for whether it applies
 * to tickets, calls and chats and whether it is off for new entities. Separate booleans control
 * whether end users and smart users can see it or edit it. Its items and the services, view rules,
 * ticket conditions, automation actions and report conditions and columns that use it are reached
 * through navigation collections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class Category : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        public int Index { get; set; }

        public bool Disabled { get; set; }

        /// <summary>
        /// SelectionRequired and Multiselect are independent flags. This class only stores them and
        /// enforces neither.
        /// </summary>
        public bool SelectionRequired { get; set; }

        public bool Multiselect { get; set; }

        public bool ForTickets { get; set; }

        public bool DisableForNewEntity { get; set; }

        public bool ForCalls { get; set; }

        public bool ForChats { get; set; }

        public bool ShowForEndUserAndSmartUser { get; set; }

        public bool EndUserAndSmartUserCanEdit { get; set; }

        public virtual ICollection<Service> Services { get; set; }

        public virtual ICollection<CategoryItem> CategoryItems { get; set; }

        public virtual ICollection<ViewRule> ViewRules { get; set; }

        public virtual ICollection<TicketCondition> TicketConditions { get; set; }

        public virtual ICollection<AutomationEventAction> AutomationEventActions { get; set; }

        public virtual ICollection<ReportCondition> ReportConditions { get; set; }

        public virtual ICollection<ReportColumn> ReportColumns { get; set; }
    }
}
