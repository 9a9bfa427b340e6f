/*
 * Logs each escalation state a ticket enters, with the UTC time of entry. TicketSla's pause check
 * reads these rows newest first to find the state in force at a given moment.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Requestor.Domain.Model.Entities
{
    public class TicketStateEscalationLog : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        public virtual Ticket Ticket { get; set; }

        //Enumerations.TicketEscalationStateEnum
        public TicketEscalationStateEnum TicketEscalationState { get; set; }
        public DateTime EnteredUtc { get; set; }
    }
}
