/*
 * Stores one integer counter per ticket type, keyed by the enum value itself;
 * DatabaseGeneratedOption.None means code must supply the key rather than the database generating
 * it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;


namespace Requestor.Domain.Model.Entities
{
    public class TicketCounter : EntityBase
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public TicketTypeEnum TicketType { get; set; }
        public string TicketTypeString { get; set; }
        public int Counter { get; set; }
    }
}
