/*
 * One cell of a priority matrix, pairing an urgency with an impact and pointing at the resulting
 * value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class PriorityMatrixRecord : EntityBase
    {
        /// <summary>
        /// The key is the urgency and impact pair alone, so each pair has at most one cell; 3
        /// urgencies and 4 impacts give at most 12 cells.
        /// </summary>
        [Key, Column(Order = 0)]
        [ForeignKey("PriorityUrgency")]
        public int PriorityUrgencyId { get; set; }
        public virtual PriorityUrgency PriorityUrgency { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("PriorityImpact")]
        public int PriorityImpactId { get; set; }
        public virtual PriorityImpact PriorityImpact { get; set; }

        /// <summary>
        /// Nullable, so a cell may exist with no value chosen.
        /// </summary>
        [ForeignKey("PriorityValue")]
        public int? PriorityValueId { get; set; }
        public virtual PriorityValue PriorityValue { get; set; }

        [ForeignKey("Priority")]
        public int PriorityId { get; set; }
        public virtual Priority Priority { get; set; }
    }
}
