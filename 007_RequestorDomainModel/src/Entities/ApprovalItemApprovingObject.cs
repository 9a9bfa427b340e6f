/*
 * Ordered entry of an ApprovalItemApproving: the composite key is the approving item's id plus
 * Index, so each position within one approving item holds exactly one row. An entry carries a
 * nullable special value and a nullable CompanyOrganizationNodeId, and this mapping requires
 * neither of them.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{

    /// <summary>
    /// Company organization node specified for approving item.
    /// </summary>
    public class ApprovalItemApprovingObject : EntityBase
    {
        [Key]
        [ForeignKey(nameof(ApprovalItemApproving))]
        [Column(Order = 0)]
        public int ApprovalItemApprovingId { get; set; }
        public virtual ApprovalItemApproving ApprovalItemApproving { get; set; }


        [Key]
        [Column(Order = 1)]
        public int Index { get; set; }

        public ApprovalItemApprovingObjectSpecialValueEnum? SpecialValue { get; set; }

        [ForeignKey(nameof(CompanyOrganizationNode))]
        public int? CompanyOrganizationNodeId { get; set; }

        public virtual CompanyOrganizationNode CompanyOrganizationNode { get; set; }

    }

}
