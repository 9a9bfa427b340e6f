/*
 * Metadata row for a file attached to a knowledge base article: two file names, content type, an
 * image flag and the length.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class KbArticleAttachment : EntityBase
    {       
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Non-nullable, so every attachment belongs to exactly one article.
        /// </summary>
        [ForeignKey("Article")]
        public int ArticleId { get; set; }
        public virtual KbArticle Article { get; set; }
        public string RealFileName { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public bool IsImage { get; set; }
        public int ContentLength { get; set; }
    }
}
