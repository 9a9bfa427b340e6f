namespace Requestor.Domain.Model.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a CustomerDescription Type
    /// </summary>
    public class CustomerDescription : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the CustomerDescription
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a customer identifier
        /// </summary>
        [ForeignKey(nameof(Customer))]
        public int CustomerId { get; set; }

        /// <summary>
        /// Gets or sets a description text
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets UTC add date.
        /// </summary>
        public DateTime DateAddUtc { get; set; }

        /// <summary>
        /// Gets or sets a submitter full name
        /// </summary>
        public string SubmitterFullName { get; set; }

        /// <summary>
        /// Gets or sets a submitter key
        /// </summary>
        public string SubmitterKey { get; set; }

        #region navigation properties
        /// <summary>
        /// Gets or sets an customer
        /// </summary>
        public virtual Customer Customer { get; set; }

        #endregion
    }
}
