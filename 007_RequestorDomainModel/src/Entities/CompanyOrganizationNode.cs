using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A node of the company organization tree: a department or a work position (table
    /// CompanyOrganizationNodes, formerly WorkPositions). The node without ParentId is the root.
    /// </summary>
    public class CompanyOrganizationNode : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(256)]
        public string Title { get; set; }

        public string Description { get; set; }

        public CompanyOrganizationNodeEnum Type { get; set; }

        [ForeignKey(nameof(Parent))]
        public int? ParentId { get; set; }
        public virtual CompanyOrganizationNode Parent { get; set; }

        public virtual ICollection<CompanyOrganizationNode> Children { get; set; }

        /// <summary>
        /// Users holding this work position, ordered by their Index.
        /// </summary>
        public virtual ICollection<CompanyOrganizationNodeUser> Users { get; set; }

        /// <summary>
        /// Configuration items of this department (other side of ConfigurationItem.Departments).
        /// </summary>
        public virtual ICollection<ConfigurationItem> DepartmentsConfigurationItems { get; set; }

        /// <summary>
        /// Configuration items of this work position (other side of ConfigurationItem.WorkPositions).
        /// </summary>
        public virtual ICollection<ConfigurationItem> WorkPositionsConfigurationItems { get; set; }
    }
}
