/*
 * Defines one item of a customer field, with a required title of up to 255 characters and an
 * integer Index. CustomerFieldData rows can point to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CustomerFieldItem : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        [MaxLength(255)]
        public string Title { get; set; }
        /// <summary>
        /// This is a plain ordering value; the schema puts no unique constraint on it within a
        /// field.
        /// </summary>
        public int Index { get; set; }
        [ForeignKey(nameof(CustomerField))]
        public int CustomerFieldId { get; set; }

        public virtual CustomerField CustomerField { get; set; }
        public virtual ICollection<CustomerFieldData> CustomerFieldData { get; set; }
    }
}
