using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A named group of customers; membership is many-to-many through Customer.CustomerGroups.
    /// </summary>
    public class CustomerGroup : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(256)]
        [Index]
        public string Name { get; set; }

        [MaxLength(AppLimit.MaxColorLength)]
        public string Color { get; set; }

        public string Description { get; set; }

        public virtual ICollection<Customer> Customers { get; set; }

        /// <summary>
        /// Operator groups that may access this customer group (table OperatorGroupsAccessToCustomerGroups).
        /// </summary>
        public virtual ICollection<OperatorGroupAccessToCustomerGroup> OperatorAccessToCustomerGroups { get; set; }
    }
}
