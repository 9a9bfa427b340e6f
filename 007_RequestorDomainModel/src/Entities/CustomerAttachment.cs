namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a CustomerAttachment Type
    /// </summary>
    public class CustomerAttachment : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the CustomerAttachment
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a customer identifier
        /// </summary>
        [ForeignKey(nameof(Customer))]
        public int CustomerId { get; set; }

        /// <summary>
        /// Gets or sets a name of the file
        /// </summary>
        public string RealFileName { get; set; }

        /// <summary>
        /// Gets or sets a name of the file
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets a file content type
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the file is an image
        /// </summary>
        public bool IsImage { get; set; }

        /// <summary>
        /// Gets or sets a file content length
        /// </summary>
        public int ContentLength { get; set; }

        #region navigation properties
        /// <summary>
        /// Gets or sets an customer
        /// </summary>
        public virtual Customer Customer { get; set; }

        #endregion
    }
}
