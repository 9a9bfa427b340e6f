/*
 * Named, ordered group entity holding a collection of portal items; Index sets its position among
 * groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class PortalGroup : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }
        public int Index { get; set; }
        public virtual ICollection<PortalItem> PortalItems { get; set; }
    }
}
