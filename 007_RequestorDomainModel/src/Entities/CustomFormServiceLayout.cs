/*
 * Joins a custom form to a service layout, keyed by the pair of their ids. It records a position
 * and four flags for the kinds of process it applies to.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CustomFormServiceLayout : EntityBase
    {
        /// <summary>
        /// Column order 0 and 1 fix the order of the composite key columns.
        /// </summary>
        [Key, Column(Order = 0)]
        [ForeignKey("CustomForm")]
        public int CustomFormId { get; set; }
        public virtual CustomForm CustomForm { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("ServiceLayout")]
        public int ServiceLayoutId { get; set; }
        public virtual ServiceLayout ServiceLayout { get; set; }

        public int Index { get; set; }

        public bool IncidentManagement { get; set; }
        public bool RequestFulfilment { get; set; }
        public bool ProblemManagement { get; set; }
        public bool ChangeManagement { get; set; }
    }
}
