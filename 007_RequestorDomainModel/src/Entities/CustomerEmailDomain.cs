namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a CustomerEmailDomain Type
    /// </summary>
    public class CustomerEmailDomain : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the Customer
        /// </summary>
        [Key, Column(Order = 0), ForeignKey(nameof(Customer))]
        public int CustomerId { get; set; }

        /// <summary>
        /// Gets or sets a Domain
        /// </summary>
        [Key, Column(Order = 1), Required, MaxLength(256)]
        public string Domain { get; set; }

        #region navigation properties

        /// <summary>
        /// Gets or sets a customer instance which is a owner of the email domain
        /// </summary>
        [Required]
        public virtual Customer Customer { get; set; }

        #endregion
    }

}
