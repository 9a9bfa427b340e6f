namespace Requestor.Domain.Model.Entities
{
    using Requestor.Domain.Model.Enumerations;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Entity KbArticle.
    /// </summary>
    public class KbArticle : EntityBase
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
        /// Foreign key to the MainCategory.
        /// </summary>
        [ForeignKey("MainCategory")]
        public int MainCategoryId { get; set; }

        /// <summary>
        /// Gets or sets the categories.
        /// </summary>
        /// <value>
        /// The categories.
        /// </value>
        public virtual ICollection<KbCategory> Categories { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        [Required]
        public string Title { get; set; }

        /// <summary>
        /// Title for tree view.
        /// </summary>
        public string TitleForTree { get; set; }

        /// <summary>
        /// Gets or sets the introduction.
        /// </summary>
        /// <value>
        /// The introduction.
        /// </value>
        public string Introduction { get; set; }

        /// <summary>
        /// Gets or sets the text HTML.
        /// </summary>
        /// <value>
        /// The text HTML.
        /// </value>
        public string TextHtml { get; set; }

        /// <summary>
        /// Gets or sets the plain text.
        /// </summary>
        /// <value>
        /// The plain text.
        /// </value>
        public string TextPlain { get; set; }

        /// <summary>
        /// Gets or sets the created UTC.
        /// </summary>
        /// <value>
        /// The created UTC.
        /// </value>
        public DateTime CreatedUTC { get; set; }

        /// <summary>
        /// Gets or sets the last updated UTC.
        /// </summary>
        /// <value>
        /// The last updated UTC.
        /// </value>
        public DateTime? LastUpdatedUTC { get; set; }

        /// <summary>
        /// Gets or sets the author user provider key.
        /// </summary>
        /// <value>
        /// The author user provider key.
        /// </value>
        [MaxLength(AppLimit.MaxAdUserNameOrSidLength), Index, Column(TypeName = "varchar")]
        public string AuthorUserProviderKey { get; set; }

        /// <summary>
        /// Gets or sets the author fullname.
        /// </summary>
        /// <value>
        /// The author fullname.
        /// </value>
        public string AuthorFullname { get; set; }

        /// <summary>
        /// Gets or sets the last updated user provider key.
        /// </summary>
        /// <value>
        /// The last updated user provider key.
        /// </value>
        [MaxLength(AppLimit.MaxAdUserNameOrSidLength), Column(TypeName = "varchar")]
        public string LastUpdatedUserProviderKey { get; set; }

        /// <summary>
        /// Gets or sets the last updated fullname.
        /// </summary>
        /// <value>
        /// The last updated fullname.
        /// </value>
        public string LastUpdatedFullname { get; set; }

        /// <summary>
        /// Gets or sets the showed.
        /// </summary>
        /// <value>
        /// The showed.
        /// </value>
        public int Showed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="KbArticle"/> is draft.
        /// </summary>
        /// <value>
        ///   <c>true</c> if draft; otherwise, <c>false</c>.
        /// </value>
        public bool Draft { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="KbArticle"/> is recommended.
        /// </summary>
        /// <value>
        ///   <c>true</c> if recommended; otherwise, <c>false</c>.
        /// </value>
        public bool Recommended { get; set; }

        /// <summary>
        /// Icon PNG image.
        /// </summary>        
        public byte[] IconPng { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use from parent document.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use from parent document]; otherwise, <c>false</c>.
        /// </value>
        public bool InheritsFromParentDocument { get; set; }

        /// <summary>
        /// Gets or sets the visibility.
        /// </summary>
        /// <value>
        /// The visibility.
        /// </value>
        public KnowledgeBaseVisibilityTypeEnum Visibility { get; set; }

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
        public virtual ICollection<KbArticleUser> KbArticleUsers { get; set; }

        /// <summary>
        /// Gets or sets the main category.
        /// </summary>
        /// <value>
        /// The main category.
        /// </value>
        public virtual KbCategory MainCategory { get; set; }

        /// <summary>
        /// Gets or sets the attachments.
        /// </summary>
        /// <value>
        /// The attachments.
        /// </value>
        public virtual ICollection<KbArticleAttachment> Attachments { get; set; }

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        /// <value>
        /// The flags.
        /// </value>
        public virtual ICollection<KbArticleTag> Flags { get; set; }

        /// <summary>
        /// Gets or sets the articles.
        /// </summary>
        /// <value>
        /// The articles.
        /// </value>
        public virtual ICollection<KbArticle> Articles { get; set; }
    }
}
