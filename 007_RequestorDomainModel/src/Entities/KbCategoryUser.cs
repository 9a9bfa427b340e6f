/*
 * Links a user key to a knowledge base category. The pair is the primary key, so each user appears
 * once per category.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class KbCategoryUser : EntityBase
    {
        [Key()]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Column Order 1 puts the category id after the user key in the composite key.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(KbCategory))]
        public int KbCategoryId { get; set; }

        public virtual KbCategory KbCategory { get; set; }
    }
}
