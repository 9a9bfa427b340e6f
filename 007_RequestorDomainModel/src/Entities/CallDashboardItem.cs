/*
 * Places one item on a user's call dashboard. The key of user id plus item enum lets each item
 * appear at most once per dashboard, and the item's layout and cell positions are stored with it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class CallDashboardItem : EntityBase
    {
        [Key]
        [MaxLength(184)]
        [Column(TypeName = "varchar", Order = 0)]
        [ForeignKey(nameof(CallDashboard))]
        public string UserId { get; set; }

        public virtual CallDashboard CallDashboard { get; set; }

        [Key]
        [Column(Order = 1)]
        public CallDashboardItemEnum Item { get; set; }

        public int PositionInLayout { get; set; }

        public int PositionInCell { get; set; }
    }
}
