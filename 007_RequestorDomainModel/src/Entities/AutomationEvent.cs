using System;
using System.Collections.Generic;
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Rule that holds conditions, actions and sources; Index orders it among other rules, and
    /// nothing here defines the order when two rules share an Index.
    /// </summary>
    public class AutomationEvent : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public bool Disabled { get; set; }

        public bool StopProcessingOtherRules { get; set; }


        /// <summary>
        /// Required and at most 256 characters; Entity Framework validation rejects the save
        /// otherwise.
        /// </summary>
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        public AutomationEventAreaTypeEnum Area { get; set; }


        /// <summary>
        ///  Conditions which must be met in order to run action.
        /// </summary>
        public virtual ICollection<AutomationEventCondition> Conditions { get; set; }

        public virtual ICollection<AutomationEventAction> Actions { get; set; }

        public virtual ICollection<AutomationEventSource> Sources { get; set; }

        /// <summary>
        /// Log of this rule run.
        /// </summary>
        public virtual ICollection<AutomationEventLog> Logs { get; set; }

        /// <summary>
        /// Automation event with lower <see cref="Index"/> will be processed before automation event with higher <see cref="Index"/>.
        /// </summary>
        public int Index { get; set; }
    }
}
