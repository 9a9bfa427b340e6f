/*
 * Holds a category's name and description in one language. The key of category and a Language code
 * of up to 8 characters allows one row per category and language.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class SupportCentreCategoryResource
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("SupportCentreCategory")]
        public int SupportCentreCategoryId { get; set; }

        public virtual SupportCentreCategory SupportCentreCategory { get; set; }

        [Key]
        [Column(Order = 1)]
        [Required]
        [MaxLength(8)]
        public string Language { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
