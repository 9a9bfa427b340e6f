/*
 * Describes a named layout for printing time tracking records: text before and after, whether to
 * show a sum, a sort column type, a grouping, and its column rows.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class TrackTimeRecordsPrintSchema : EntityBase
    {
        public TrackTimeRecordsPrintSchema()
        {
            // Starts Columns as an empty set, so a new schema can take columns at once. The public
            // setter still lets the set be replaced.
            this.Columns = new HashSet<TrackTimeRecordsPrintSchemaColumn>();
        }

        [Key]
        public int Id { get; set; }

        [Required]
        [StringLength(256)]
        public string Name { get; set; }

        public bool IsDefault { get; set; }

        public string TextBefore { get; set; }

        public string TextAfter { get; set; }

        public bool ShowSummation { get; set; }

        public TrackTimeRecordsPrintSchemaColumnTypeEnum OrderBy { get; set; }

        public TrackTimeRecordsPrintSchemaGroupTypeEnum Group { get; set; }

        public virtual ICollection<TrackTimeRecordsPrintSchemaColumn> Columns { get; set; }
    }
}
