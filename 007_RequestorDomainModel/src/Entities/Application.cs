/*
 * Entity mapped to the Applications table, keyed by a Guid, with a required name of up to 235
 * characters and an optional description of up to 256.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    [Table("Applications")]
    public class Application : EntityBase
    {
        [Key]
        public Guid ApplicationId { get; set; }
        
        [Required]
        [MaxLength(235)]
        public string ApplicationName { get; set; }

        [MaxLength(256)]
        public string Description { get; set; }
    }
}
