/*
 * Stores a dashboard owned by one user key, together with its layout, share mode, items and
 * per-user settings. It also holds the operator groups, internal groups, customers and users it is
 * shared with. The AllOperators and AllUsers flags sit beside these collections; how the flags and
 * collections combine to decide visibility is up to the code that reads them.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class Dashboard : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }
        [MaxLength(32)]
        public string Color { get; set; }
        /// <summary>
        /// The owner key is Required and indexed so dashboards can be found by owner. Its varchar
        /// length of 184 matches the user key columns in the other entities.
        /// </summary>
        [Required]
        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        [Index]
        public string OwnerKey { get; set; }
        public DashboardLayoutEnum LayoutType { get; set; }
        public DashboardShareEnum ShareType { get; set; }
        public bool AllOperators { get; set; }
        public bool AllUsers { get; set; }
        public bool UniqueEnable { get; set; }
        /// <summary>
        /// The index on UniqueId is not marked unique, so the database accepts duplicate values.
        /// UniqueEnable is a separate flag stored beside it.
        /// </summary>
        [Index]
        [MaxLength(50)]      
        public string UniqueId { get; set; }
        public bool RestrictVisibility { get; set; }

        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }
        public virtual ICollection<InternalGroup> InternalGroups { get; set; }
        public virtual ICollection<Customer> Customers { get; set; }
        public virtual ICollection<DashboardUser> DashboardUsers { get; set; }
        public virtual ICollection<DashboardUserSetting> DashboardUserSettings { get; set; }
        public virtual ICollection<DashboardItem> DashboardItems { get; set; }
    }
}
