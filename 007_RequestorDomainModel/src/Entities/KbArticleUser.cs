/*
 * Links a user key to a knowledge base article. The pair is the primary key, so each user appears
 * once per article.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class KbArticleUser : EntityBase
    {
        [Key()]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Column Order 1 puts the article id after the user key in the composite key.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(KbArticle))]
        public int KbArticleId { get; set; }

        public virtual KbArticle KbArticle { get; set; }
    }
}
