/*
 * Holds an article's name and text in one language, keyed by article and Language.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class SupportCentreArticleResource
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("SupportCentreArticle")]
        public int SupportCentreArticleId { get; set; }

        public virtual SupportCentreArticle SupportCentreArticle { get; set; }

        [Key]
        [Column(Order = 1)]
        [Required]
        [MaxLength(8)]
        public string Language { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// Description and DescriptionPlainText are separate columns, and nothing in this class
        /// derives one from the other.
        /// </summary>
        public string Description { get; set; }

        public string DescriptionPlainText { get; set; }
    }
}
