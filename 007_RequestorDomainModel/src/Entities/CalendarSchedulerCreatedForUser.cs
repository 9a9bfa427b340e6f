/*
 * Keeps one row per user provider key, keyed on that varchar(184) value, with no other columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CalendarSchedulerCreatedForUser : EntityBase
    {
        [Key]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }
    }
}
