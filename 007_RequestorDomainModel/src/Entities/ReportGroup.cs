/*
 * Named, ordered group of reports; Index gives its position among groups and Name is required up
 * to 256 characters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class ReportGroup : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        public int Index { get; set; }
        public virtual ICollection<Report> Reports { get; set; }
    }
}
