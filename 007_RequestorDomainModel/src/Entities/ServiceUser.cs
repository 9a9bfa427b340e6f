/*
 * Defines the EF join entity linking a user to a service, keyed by user, service and IsOperator.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ServiceUser : EntityBase
    {
        [Key, Column(Order = 0, TypeName = "varchar"), MaxLength(184), ForeignKey("User")]
        public string UserProviderKey { get; set; }

        public virtual User User { get; set; }

        [Key, Column(Order = 1), ForeignKey("Service")]
        public int ServiceId { get; set; }

        /// <summary>
        /// Because IsOperator is in the key, one user may have two rows per service, one for each
        /// value.
        /// </summary>
        [Key, Column(Order = 2)]
        public bool IsOperator { get; set; }

        [Required]
        public virtual Service Service { get; set; }
    }
}
