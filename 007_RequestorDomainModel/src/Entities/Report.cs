/*
 * Saved report entity owned by a user, filed under one report group, with graph and report types
 * and its column and condition definitions.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class Report : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }
        /// <summary>
        /// Stores the owner's provider key as a varchar(184) string with no User navigation, the
        /// same column shape as the key in InternalGroupUser and ServiceManager.
        /// </summary>
        [Required]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }
        public LineGraphTypeEnum LineGraphType { get; set; }
        public ReportGraphTypeEnum ReportGraphType { get; set; }
        public ReportTypeEnum ReportType { get; set; }
        /// <summary>
        /// Non-nullable, so every report must sit in a group.
        /// </summary>
        [ForeignKey("ReportGroup")]
        public int ReportGroupId { get; set; }
        public virtual ReportGroup ReportGroup { get; set; }        
        public virtual ICollection<ReportColumn> ReportColumns { get; set; }
        public virtual ICollection<ReportCondition> ReportConditions { get; set; }
    }
}
