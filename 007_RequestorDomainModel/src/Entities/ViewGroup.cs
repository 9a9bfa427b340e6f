/*
 * Named, coloured group of views owned by a user, with a share type and flags for administrator
 * editing and default desktop display. It collects its views and links to internal groups,
 * operator groups, customers, customer groups and per-user rows. Unlike most entities here it does
 * not derive from EntityBase.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ViewGroup
    {
        [Key]
        public int Id { get; set; }

        public bool IsMain { get; set; }

        /// <summary>
        /// No Required attribute, so the owning user key may be null.
        /// </summary>
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [Index]
        [ForeignKey("User")]
        public string UserProviderKey { get; set; }

        public virtual User User { get; set; }

        [MaxLength(32)]
        public string Color { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        public ViewGroupShareTypeEnum ShareType { get; set; }

        public bool AdministratorsCanEdit { get; set; }

        public bool ShowOnDesktopDefault { get; set; }

        /// <summary>
        /// ViewGroupUsers and Users are separate collections of different types, ViewGroupUser and
        /// ViewGroupShareUser.
        /// </summary>
        public virtual ICollection<ViewGroupUser> ViewGroupUsers { get; set; }
        public virtual ICollection<View> Views { get; set; }
        public virtual ICollection<InternalGroup> InternalGroups { get; set; }
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }
        public virtual ICollection<Customer> Customers { get; set; }
        public virtual ICollection<CustomerGroup> CustomerGroups { get; set; }

        public virtual ICollection<ViewGroupShareUser> Users { get; set; }
    }
}
