/*
 * Defines a group for time tracking records. It has a required name and color, an optional code of
 * up to 32 characters, a description and an archived flag.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class TrackTimeGroup : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        [Required]
        [MaxLength(32)]
        public string Color { get; set; }

        [MaxLength(32)]
        public string Code { get; set; }

        public bool IsArchived { get; set; }

        public string Description { get; set; }

        public virtual ICollection<TrackTimeRecord> TrackTimeRecords { get; set; }
    }
}
