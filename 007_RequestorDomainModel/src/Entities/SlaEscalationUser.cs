/*
 * Links one user, identified by provider key, to an SLA escalation. The composite key of both
 * columns allows each user only once per escalation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class SlaEscalationUser : EntityBase
    {
        /// <summary>
        /// ID эскалации.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [ForeignKey(nameof(SlaEscalation))]
        public int SlaEscalationId { get; set; }

        /// <summary>
        /// Navigation for SlaEscalationId, which is also the first part of the composite key.
        /// </summary>
        public virtual SlaEscalation SlaEscalation { get; set; }

        /// <summary>
        /// Провайдерский ключ пользователя.
        /// </summary>
        [Key]
        [Column(Order = 1, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }
    }
}
