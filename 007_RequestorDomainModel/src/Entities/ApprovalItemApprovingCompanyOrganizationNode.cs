/*
 * Join entity linking an ApprovalItemApproving to a CompanyOrganizationNode; the composite key is
 * the two foreign keys, ordered by Column(Order), so each node appears at most once per approving
 * item.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Company organization node specified for approving item.
    /// </summary>
    public class ApprovalItemApprovingCompanyOrganizationNode : EntityBase
    {
        [Key]
        [ForeignKey(nameof(ApprovalItemApproving))]
        [Column(Order = 0)]
        public int ApprovalItemApprovingId { get; set; }

        [Key]
        [ForeignKey(nameof(CompanyOrganizationNode))]
        [Column(Order = 1)]
        public int CompanyOrganizationNodeId { get; set; }
        /// <summary>
        /// Plain column outside the key, so nothing here keeps its values unique.
        /// </summary>
        public int Index { get; set; }

        public virtual CompanyOrganizationNode CompanyOrganizationNode { get; set; }
        public virtual ApprovalItemApproving ApprovalItemApproving { get; set; }
    }

}
