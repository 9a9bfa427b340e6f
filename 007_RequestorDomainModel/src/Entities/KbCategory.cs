namespace Requestor.Domain.Model.Entities
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    using Enumerations;

    /// <summary>
    /// Entity KbCategory.
    /// </summary>
    public class KbCategory : EntityBase
    {
        /// <summary>
        /// Primary key.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Foreign key - parent category.
        /// </summary>
        /// <value>
        /// The parent identifier.
        /// </value>
        [ForeignKey("Parent")]
        public int? ParentId { get; set; }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        public virtual KbCategory Parent { get; set; }

        /// <value>
        /// The parent identifier.
        /// </value>
        public virtual ICollection<KbCategory> Children { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [Required, MaxLength(50)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the last updated at UTC.
        /// </summary>
        /// <value>
        /// The last updated at UTC.
        /// </value>
        public DateTime LastUpdatedAtUTC { get; set; }

        /// <summary>
        /// Gets or sets the created UTC.
        /// </summary>
        /// <value>
        /// The created UTC.
        /// </value>
        public DateTime CreatedUTC { get; set; }

        /// <summary>
        /// Icon PNG image.
        /// </summary>      
        public byte[] IconPng { get; set; }

        /// <summary>
        /// Gets or sets the main articles.
        /// </summary>
        /// <value>
        /// The main articles.
        /// </value>
        [InverseProperty("MainCategory")]
        public virtual ICollection<KbArticle> MainArticles { get; set; }

        /// <summary>
        /// Gets or sets the articles.
        /// </summary>
        /// <value>
        /// The articles.
        /// </value>
        [InverseProperty("Categories")]
        public virtual ICollection<KbArticle> Articles { get; set; }

        /// <summary>
        /// Gets or sets the visibility.
        /// </summary>
        /// <value>
        /// The visibility.
        /// </value>
        public KnowledgeBaseVisibilityTypeEnum Visibility { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use from parent document.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use from parent document]; otherwise, <c>false</c>.
        /// </value>
        public bool InheritsFromParentDocument { get; set; }

        // ***************** NAVIGATION

        /// <summary>
        /// Gets or sets the group that can see this KB Article.
        /// </summary>
        /// <value>
        /// The group.
        /// </value>
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }

        /// <summary>
        /// Gets or sets the internal group.
        /// </summary>
        /// <value>
        /// The group.
        /// </value>
        public virtual ICollection<InternalGroup> InternalGroups { get; set; }

        /// <summary>
        /// Gets or sets the kb customer group article.
        /// </summary>
        /// <value>
        /// The paragraph.
        /// </value>
        public virtual ICollection<Customer> Customers { get; set; }

        /// <summary>
        /// Gets or sets the kb customer group article.
        /// </summary>
        /// <value>
        /// The paragraph.
        /// </value>
        public virtual ICollection<KbCategoryUser> KbCategoryUsers { get; set; }
    }
}
