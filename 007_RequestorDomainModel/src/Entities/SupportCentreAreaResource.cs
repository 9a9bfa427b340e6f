/*
 * Holds an area's name and description in one language. The key of area and Language, a code of up
 * to 8 characters, allows one row per language, so an area shown in two languages has two rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class SupportCentreAreaResource
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("SupportCentreArea")]
        public int SupportCentreAreaId { get; set; }

        public virtual SupportCentreArea SupportCentreArea { get; set; }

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
