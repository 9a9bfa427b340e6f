/*
 * Priority scheme entity: it owns impacts, urgencies, values, conditions and matrix cells, and is
 * referenced by ticket priorities, scheduler entries, SLA goal conditions, views, reports and
 * automation actions. The matrix rows map each urgency and impact pair of the scheme to one of its
 * values.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class Priority : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Optional here, unlike the Name of its impacts, urgencies and values, but still capped at
        /// 256 characters.
        /// </summary>
        [MaxLength(256)]
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Disabled { get; set; }
        public bool OperatorsOnly { get; set; }
        /// <summary>
        /// Orders priorities; nothing at the schema level keeps it unique.
        /// </summary>
        public int Index { get; set; }
        public PriorityTypeEnum PriorityType { get; set; }
        // Record
        public virtual ICollection<PriorityCondition> PriorityConditions { get; set; }
        public virtual ICollection<PriorityImpact> PriorityImpacts { get; set; }
        public virtual ICollection<PriorityUrgency> PriorityUrgencies { get; set; }
        public virtual ICollection<PriorityValue> PriorityValues { get; set; }
        public virtual ICollection<PriorityMatrixRecord> PriorityMatrixRecords { get; set; }
        public virtual ICollection<TicketPriority> TicketPriorities { get; set; }
        public virtual ICollection<TicketSchedulerPriority> TicketSchedulerPriorities { get; set; }
        //Reference
        public virtual ICollection<CustomColumn> CustomColumns { get; set; }
        public virtual ICollection<SlaGoalCondition> SlaGoalConditions { get; set; }
        public virtual ICollection<ViewRule> ViewRules { get; set; }
        public virtual ICollection<ReportColumn> ReportColumns { get; set; }
        public virtual ICollection<ReportCondition> ReportConditions { get; set; }
        public virtual ICollection<TicketCondition> TicketConditions { get; set; }
        public virtual ICollection<AutomationEventAction> AutomationEventActions { get; set; }
    }
}
