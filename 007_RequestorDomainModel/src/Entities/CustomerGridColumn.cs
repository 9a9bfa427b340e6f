/*
 * Describes one customer grid column: its field type, an optional user key, an optional custom
 * field, its Index and a Show flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class CustomerGridColumn : EntityBase
    {
        [Key]
        public int Id { get; set; }
        public CustomerGridFieldTypeEnum FieldType { get; set; }

        /// <summary>
        /// It is not Required and not indexed here, so the column accepts null.
        /// </summary>
        [Column(TypeName ="varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// This is nullable; a null value means the column is not tied to any CustomerField.
        /// </summary>
        [ForeignKey(nameof(CustomerField))]
        public int? CustomerFieldId { get; set; }
        public virtual CustomerField CustomerField { get; set; }

        public int Index { get; set; }
        public bool Show { get; set; }
    }
}
