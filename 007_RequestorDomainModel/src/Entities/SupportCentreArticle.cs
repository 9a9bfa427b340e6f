/*
 * Describes one support centre article under a required category. It records a creation time, an
 * author name and user key, a concept flag and an integer Showed. Its text in each language lives
 * in SupportCentreArticleResource rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class SupportCentreArticle
    {
        [Key]
        public int Id { get; set; }

        public int Index { get; set; }

        public bool IsConcept { get; set; }

        public DateTime CreatedUtc { get; set; }

        public string FullName { get; set; }

        public int Showed { get; set; }

        /// <summary>
        /// Stored as a plain varchar column, with no foreign key or navigation to a user.
        /// </summary>
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }

        [ForeignKey("SupportCentreCategory")]
        public int SupportCentreCategoryId { get; set; }

        public virtual SupportCentreCategory SupportCentreCategory { get; set; }

        public virtual ICollection<SupportCentreArticleResource> SupportCentreArticleResources { get; set; }
    }
}
