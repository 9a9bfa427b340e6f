/*
 * A single action of an AutomationEvent, kept as one wide row that carries columns for several
 * kinds of action, while ActionType records which kind it is. The kinds cover email fields (text,
 * subject, color, public and plain-text flags), a custom form field flag, HTTP request settings
 * with optional credentials, and optional ticket settings such as priority parts, ticket type,
 * service, category and custom form. Extra values, groups, customers and custom form field data
 * hang off the action as collections.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class AutomationEventAction : EntityBase
    {
        /// <summary>
        /// Starting these two collections as empty HashSets lets code add to them on a new action
        /// without a null check; the other collections stay null until set or loaded.
        /// </summary>
        public AutomationEventAction()
        {
            CustomFormFieldDataAutomationEventActions = new HashSet<CustomFormFieldDataAutomationEventAction>();
            AutomationEventActionValues = new HashSet<AutomationEventActionValue>();
        }


        [Key]
        public int Id { get; set; }

        public int Index { get; set; }


        // Email properties

        public string Color { get; set; }

        public string Text { get; set; }

        public string Subject { get; set; }

        public bool IsPublic { get; set; }

        public bool IsPlaintText { get; set; }


        // Custom form field data properties

        public bool? Set { get; set; }


        // Http Request properties
        public FormMethodEnum? FormMethod { get; set; }
        /// <summary>
        /// FormMethod and ContentType are nullable, so actions of other kinds can leave them unset.
        /// </summary>
        public ContentTypeEnum? ContentType { get; set; }
        public string Url { get; set; }


        // Ticket properties

        [ForeignKey(nameof(Priority))]
        public int? PriorityId { get; set; }
        public virtual Priority Priority { get; set; }


        [ForeignKey(nameof(PriorityUrgency))]
        public int? PriorityUrgencyId { get; set; }
        public virtual PriorityUrgency PriorityUrgency { get; set; }


        [ForeignKey(nameof(PriorityImpact))]
        public int? PriorityImpactId { get; set; }
        public virtual PriorityImpact PriorityImpact { get; set; }


        [ForeignKey(nameof(PriorityValue))]
        public int? PriorityValueId { get; set; }

        public virtual PriorityValue PriorityValue { get; set; }

        public TicketTypeEnum? TicketType { get; set; }

        [ForeignKey(nameof(Service))]
        public int? ServiceId { get; set; }
        public virtual Service Service { get; set; }

        /// <summary>
        /// Non-nullable, so every action must belong to an AutomationEvent, unlike the
        /// ticket-related foreign keys above, which may stay empty.
        /// </summary>
        [ForeignKey(nameof(AutomationEvent))]
        public int AutomationEventId { get; set; }
        public virtual AutomationEvent AutomationEvent { get; set; }

        [ForeignKey(nameof(Category))]
        public int? CategoryId { get; set; }
        public virtual Category Category { get; set; }

        [ForeignKey(nameof(CategoryItem))]
        public int? CategoryItemId { get; set; }
        public virtual CategoryItem CategoryItem { get; set; }

        [ForeignKey(nameof(CustomForm))]
        public int? CustomFormId { get; set; }
        public virtual CustomForm CustomForm { get; set; }


        // Common properties

        public AutomationEventActionEnum ActionType { get; set; }

        [MaxLength(255)]
        public string UserName { get; set; }

        [MaxLength(255)]
        public string Password { get; set; }

        public bool Authentication { get; set; }

        /// <summary>
        /// Filled with AutomationEventActionValue rows that point back through their
        /// AutomationEventActionId.
        /// </summary>
        public virtual ICollection<AutomationEventActionValue> AutomationEventActionValues { get; set; }

        public virtual ICollection<InternalGroup> InternalGroups { get; set; }

        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }

        public virtual ICollection<Customer> Customers { get; set; }

        public bool DenyIfApi { get; set; }

        public virtual ICollection<CustomFormFieldDataAutomationEventAction> CustomFormFieldDataAutomationEventActions { get; set; }
    }
}
