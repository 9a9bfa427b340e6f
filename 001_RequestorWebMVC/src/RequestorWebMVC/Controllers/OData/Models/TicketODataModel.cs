/*
 * Central OData ticket entity. It links to its type, service, submitter, solver and company by
 * key, and to priorities, metrics, tags and SLAs through collections. The selector copies scalar
 * fields from a domain Ticket and leaves every collection null.
 */
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class TicketODataModel
    {
        [Key]
        public int TicketId { get; set; }
        public string TicketREF { get; set; }
        public string Subject { get; set; }

        /// <summary>
        /// Holds the TicketTypeEnum name, matching the string key of TicketTypeODataModel.
        /// </summary>
        [ForeignKey("TicketType")]
        public string TicketTypeName { get; set; }

        /// <summary>
        /// Nullable, so a ticket can exist without a service.
        /// </summary>
        [ForeignKey("Service")]
        public int? ServiceId { get; set; }

        [StringLength(184)]
        [ForeignKey("Submitter")]
        public string SubmitterKey { get; set; }

        [StringLength(184)]
        [ForeignKey("Solver")]
        public string SolverKey { get; set; }

        public DateTime CreatedUTC { get; set; }

        /// <summary>
        /// Filled from the domain ticket's CustomerId.
        /// </summary>
        [ForeignKey("Company")]
        public int? CompanyId { get; set; }

        /// <summary>
        /// Copied as-is, so each stays null whenever the domain ticket's value is null.
        /// </summary>
        public DateTime? MarkedAsSolvedUTC { get; set; }
        public DateTime? ClosedUtc { get; set; }
        public virtual ICollection<TicketPriorityODataModel> TicketPriorities { get; set; }
        public virtual ICollection<TicketMetricsODataModel> TicketMetrics { get; set; }
        public virtual ICollection<TicketTagODataModel> TicketTags { get; set; }
        public virtual ICollection<TicketSlaODataModel> TicketSlas { get; set; }

        public static Func<Ticket, TicketODataModel> ODataSelector()
        {
            // TicketType is turned into its name here so that it lines up with the string key in
            // TicketTypeODataModel.
            return sl => new TicketODataModel
            {
                TicketId = sl.Id,
                TicketREF = sl.TicketREF,
                CompanyId = sl.CustomerId,
                CreatedUTC = sl.CreatedUTC,
                SolverKey = sl.SolverKey,
                Subject = sl.Subject,
                SubmitterKey = sl.SubmitterKey,
                TicketTypeName = sl.TicketType.ToString(),

                ServiceId = sl.ServiceId,
                MarkedAsSolvedUTC = sl.MarkedAsSolvedUTC,
                ClosedUtc = sl.ClosedUTC
            };
        }
    }
}
