/*
 * Stores one item placed on a dashboard: its type, its position in the layout and within the cell,
 * and a free-form settings string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class DashboardItem : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// There is no ForeignKey attribute; EF convention pairs DashboardId with the Dashboard
        /// navigation by name.
        /// </summary>
        public int DashboardId { get; set; }
        public virtual Dashboard Dashboard { get; set; }
        [MaxLength(256)]
        public string Name { get; set; }
        public int PositionInLayout { get; set; }
        public int PositionInCell { get; set; }
        /// <summary>
        /// The string has no length limit, and no structure is enforced here.
        /// </summary>
        public string Settings { get; set; }
        public DashboardItemEnum Type { get; set; }
    }
}
