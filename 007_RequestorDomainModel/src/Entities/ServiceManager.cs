/*
 * Records a user, by provider key, as manager of a service for one ticket type.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ServiceManager : EntityBase
    {
        /// <summary>
        /// Three-part key: a user managing service 7 for two ticket types needs two rows, one per
        /// TicketType.
        /// </summary>
        [Key, Column(Order = 0, TypeName = "varchar"), MaxLength(184)]
        public string UserProviderKey { get; set; }
        [Key, Column(Order = 1), ForeignKey("Service")]
        public int ServiceId { get; set; }
        [Key, Column(Order = 2)]
        public TicketTypeEnum TicketType { get; set; }
        public virtual Service Service { get; set; }
    }
}
