using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Represents a Document Type
    /// </summary>
    public class Document : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the Document
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a Folder identifier
        /// </summary>
        [ForeignKey(nameof(Folder))]
        public int FolderId { get; set; }

        /// <summary>
        /// Gets or sets a description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a date add in UTC
        /// </summary>
        public DateTime DateAddUTC { get; set; }

        /// <summary>
        /// Gets or sets a user key
        /// </summary>
        [Column(TypeName = "varchar"), MaxLength(184)]
        public string UserProviderKey { get; set; }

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
        /// Gets or sets a image
        /// </summary>
        public byte[] Image { get; set; }

        /// <summary>
        /// Gets or sets a file content length
        /// </summary>
        public int ContentLength { get; set; }

        /// <summary>
        /// Where the document comes from; a file held in the record or an external source described
        /// by the two URL fields.
        /// </summary>
        public DocumentSourceEnum Source { get; set; }

        /// <summary>
        /// Address of the external document, capped at 2048 characters.
        /// </summary>
        [MaxLength(2048)]
        public string SourceUrl { get; set; }

        /// <summary>
        /// Icon shown for the external source, also capped at 2048 characters.
        /// </summary>
        [MaxLength(2048)]
        public string SourceIconUrl { get; set; }
        #region navigation properties
        /// <summary>
        /// Gets or sets a Folder instance.
        /// </summary>
        public virtual Folder Folder { get; set; }
        #endregion
    }
}
