/*
 * Holds a pending registration until it is approved: name, requested role, language, required user
 * name and email, extra field data, and the requested internal groups and customers.
 */
using Requestor.Application.Core.Roles;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Maps to a fixed table name instead of the name Entity Framework would choose.
    /// </summary>
    [Table("UserAwaitingForApproval")]
    public class UserAwaitingForApproval : EntityBase
    {
        [Key]
        public int Id { get; set; }
        public DateTime DateAddUTC { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public RolesEnum Role { get; set; }

        [Required]
        public string UserName { get; set; }

        [Required]
        public string Email { get; set; }

        public LanguageEnum Language { get; set; }

        /// <summary>
        /// A single string with no MaxLength, so it maps to an unbounded text column.
        /// </summary>
        public string Fields { get; set; }


        /// <summary>
        /// InternalGroups is a direct collection, while Customers goes through the
        /// UserAwaitingForApprovalCustomer entity.
        /// </summary>
        public virtual ICollection<InternalGroup> InternalGroups { get; set; }

        public virtual ICollection<UserAwaitingForApprovalCustomer> Customers { get; set; }
    }
}
