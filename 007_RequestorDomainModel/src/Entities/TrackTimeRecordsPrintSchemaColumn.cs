/*
 * Holds one column setting of a print schema. The key of schema and column Type lets each column
 * type appear only once per schema, along with an Index and a Selected flag.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class TrackTimeRecordsPrintSchemaColumn
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("TrackTimeRecordsPrintSchema")]
        public int TrackTimeRecordsPrintSchemaId { get; set; }

        public virtual TrackTimeRecordsPrintSchema TrackTimeRecordsPrintSchema { get; set; }

        [Key]
        [Column(Order = 1)]
        public TrackTimeRecordsPrintSchemaColumnTypeEnum Type { get; set; }

        public int Index { get; set; }

        public bool Selected { get; set; }
    }
}
