using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A user holding a work position (table CompanyOrganizationNodeUsers, formerly WorkPositionUsers).
    /// </summary>
    public class CompanyOrganizationNodeUser : EntityBase
    {
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(AppLimit.MaxAdUserNameOrSidLength)]
        public string UserProviderKey { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(CompanyOrganizationNode))]
        public int WorkPositionId { get; set; }
        public virtual CompanyOrganizationNode CompanyOrganizationNode { get; set; }

        /// <summary>
        /// Order of the user among the holders of the position.
        /// </summary>
        public int Index { get; set; }
    }
}
