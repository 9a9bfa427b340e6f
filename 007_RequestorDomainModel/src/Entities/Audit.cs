using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a AuditType Type
    /// </summary>
    public class Audit : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the Audit
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a key of the submitter
        /// </summary>
        [Required, Column(TypeName = "varchar"), MaxLength(184)]
        public string SubmitterKey { get; set; }

        /// <summary>
        /// Gets or sets a full name of the submitter
        /// </summary>
        [MaxLength(256), Display(Name = "SubmitterFullName", ResourceType = typeof(Localization))]
        public string SubmitterFullName { get; set; }

        /// <summary>
        /// Gets or sets a audit type
        /// </summary>
        public AuditEnum Type { get; set; }

        /// <summary>
        /// Gets or sets a audit sub
        /// </summary>
        public AuditSubTypeEnum SubType { get; set; }

        /// <summary>
        /// Gets or sets a UTC creation date.
        /// </summary>
        public DateTime AddDateUtc { get; set; }

        /// <summary>
        /// Gets or sets a message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets a identifier of the ConfigurationItem
        /// </summary>
        [ForeignKey(nameof(ConfigurationItem))]
        public int? ConfigurationItemId { get; set; }

        #region navigation properties

        /// <summary>
        /// Gets or sets a ConfigurationItem
        /// </summary>
        public virtual ConfigurationItem ConfigurationItem { get; set; }

        #endregion
    }

}
