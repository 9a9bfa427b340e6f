namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a Folder Type
    /// </summary>
    public class Folder : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the Folder
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a Folder name
        /// </summary>
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a Folder description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is inherits from its Parent's document.
        /// </summary>
        public bool InheritsFromParentDocument { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is restricts visibility.
        /// </summary>
        public bool RestrictVisibility { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is operators only.
        /// </summary>
        public bool OperatorsOnly { get; set; }

        /// <summary>
        /// Gets or sets a Folder identifier
        /// </summary>
        [ForeignKey(nameof(Parent))]
        public int? ParentId { get; set; }

        #region navigation properties

        /// <summary>
        /// Gets or sets a Folder instance.
        /// </summary>
        public virtual Folder Parent { get; set; }

        /// <summary>
        /// Gets or sets child entities
        /// </summary>
        public virtual ICollection<Folder> Children { get; set; }

        /// <summary>
        /// Gets or sets a list of customer documents
        /// </summary>
        public virtual ICollection<Document> Documents { get; set; }

        /// <summary>
        /// Gets or sets a list of target operator's group of the folder.
        /// </summary>
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }

        /// <summary>
        /// Gets or sets a list of target internal's group of the folder.
        /// </summary>
        public virtual ICollection<InternalGroup> InternalGroups { get; set; }

        /// <summary>
        /// Gets or sets a list of target customer of the folder.
        /// </summary>
        public virtual ICollection<Customer> Customers { get; set; }

        /// <summary>
        /// Gets or sets a list of target user of the folder.
        /// </summary>
        public virtual ICollection<FolderUser> FolderUsers { get; set; }
        #endregion
    }
}
