namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a ConfigurationItemAttachment Type
    /// </summary>
    public class ConfigurationItemAttachment : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the ConfigurationItemAttachment
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a field identifier
        /// </summary>
        [ForeignKey(nameof(Field))]
        public int FieldId { get; set; }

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
        /// Gets or sets a file content length
        /// </summary>
        public int ContentLength { get; set; }

        #region navigation properties

        /// <summary>
        /// Required relationship through the non-nullable FieldId, so an attachment always belongs
        /// to exactly one configuration item field.
        /// </summary>
        public virtual ConfigurationItemField Field { get; set; }

        #endregion

    }

}
